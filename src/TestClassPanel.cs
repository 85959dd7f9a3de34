using UnityEngine;

/// <summary>
/// This component does nothing per frame or at start.
/// </summary>
public class TestClassPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
