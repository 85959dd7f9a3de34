/*
 * Plays a scripted sequence before the exam. Music starts, a label fades in and out, and each text
 * in TextList fades in with a tap sound; the coroutine then waits for a click and hands over to
 * UIPanelManager.FinalExamSendStudentEnd. Update and the coroutine share waitForClick, which only
 * counts once ClickerContinueIsReady is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GoForExam : MonoBehaviour
{
    public Text ChangeText;
    public List<UIAnimation> TextList;
    private bool ClickerContinueIsReady;
    bool waitForClick;
    public UIAnimation ShowMiddleExamLabel;

    // Update is called once per frame
    void Update()
    {
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;
        }
    }
       
    public void ShowGoForExamPanel()
    {
        StartCoroutine(DoShowGoForExam());

    }
    IEnumerator DoShowGoForExam()
    {
        SoundManager.Instance.MusicBeggin("桌面", 1f);
        
        yield return StartCoroutine(ShowMiddleExamLabel.FadeInAndOut(0.5f,1f));

        foreach (UIAnimation textAnimation in TextList)
        {
            yield return StartCoroutine(textAnimation.FadeIn(0.5f));
            SoundManager.Instance.PlayTapSound();
            yield return new WaitForSeconds(0.5f);
        }
        // Clearing waitForClick before enabling clicks means only a click after the last text
        // counts. ClickerContinueIsReady stays true afterwards.
        waitForClick = false;
        ClickerContinueIsReady = true;
        while (!waitForClick)
        {
            yield return null;
        }
        // 结束对话的时候，触发下一个场景的变化
        UIPanelManager.Instantce.FinalExamSendStudentEnd();

    }
}
