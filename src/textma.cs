/*
 * MonoBehaviour whose Start and Update have empty bodies, so it does nothing when attached.
 */
using UnityEngine;

public class textma : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
