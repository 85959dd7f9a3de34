/*
 * Floating label that moves up 0.03 units per frame, independent of frame time, and destroys its
 * object immediately once more than 1.5 seconds have passed.
 */
using UnityEngine;

public class ShowKownlegeGain : MonoBehaviour
{
    private float timer = 1.5f;
    float time = 0;
    float speed = 0.03f;
    void Update()
    {
        time += Time.deltaTime;
        transform.Translate(Vector2.up * speed);
        if (time > timer)
        {
            DestroyImmediate(this.gameObject);
        }
    }
}
