/*
 * Shows teacher speech as temporary bubbles spawned from a prefab under this transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.UI;



public class ClassWordSystem : MonoBehaviour
{
    public Text Content;
    [SerializeField] protected float WriteCharacterSpeed;
    protected StringBuilder output = new StringBuilder();
    public Text ClickerContinue;
    public GameObject TeacherWordPrefabs;
    private bool ClickerContinueIsReady = false;

    private bool waitForClick = false;

    private UIAnimation uiAnimation;
    

    public IEnumerator DoSentence(string sentence)
    {
        // Each call creates a new bubble, so overlapping calls stack bubbles rather than reuse
        // one.
        GameObject bubble = Instantiate(TeacherWordPrefabs, transform);
        bubble.GetComponentInChildren<Text>().text = sentence;
        // The bubble animation runs on this component and is not awaited. The caller's wait is a
        // fixed one second whatever the animation timings are.
        StartCoroutine(bubble.GetComponent<UIAnimation>().HeightUpAndDestroy(0.3f, 1.25f,0.3f));
        yield return new WaitForSeconds(1);
    }
}
