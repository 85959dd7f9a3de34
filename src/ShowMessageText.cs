/*
 * Floating message that rises 0.01 units per frame and is destroyed through a deferred Destroy
 * once more than 1.5 seconds have passed.
 */
using UnityEngine;

public class ShowMessageText : MonoBehaviour
{
    private float timer = 1.5f;
    private float time = 0;

    void Update()
    {
        transform.Translate(Vector2.up * 0.01f);
        time += Time.deltaTime;
        if (time > timer)
        {
            Destroy(this.gameObject);
        }
    }
}
