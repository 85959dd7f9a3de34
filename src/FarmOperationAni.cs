/*
 * Removes its own game object when DestroyThis is called.
 */
using UnityEngine;

public class FarmOperationAni : MonoBehaviour
{
    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
