/*
 * Plays the end-of-exam summary as one coroutine. It fades in the background, then reveals one
 * result row per exam result with a sound, shows the summed money and fame, and waits for a mouse
 * click before handing control to UIPanelManager.ExamOver. Update and the coroutine share two
 * flags. ShowContinueText turns on click capture, Update turns a left click into waitForClick, and
 * the coroutine consumes and clears that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowExamOverPanel : MonoBehaviour
{
    public List<ShowExamStudent> showExamStudents;
    public GameObject Title;

    public UIAnimation ClickContinue;

    public UIAnimation Bg;

    public ExamPanel examPanel;

    public Text ShowMoneyGain;
    public GameObject RewardText;

    public Text ShowFameGain;


    /// <summary>
    /// Set only while the continue prompt is fully shown, so clicks made during the reveal are
    /// ignored.
    /// </summary>
    bool ClickerContinueIsReady;
    private bool waitForClick;

    private void Update()
    {
        if (ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }


    public void ShowThis()
    {
        StartCoroutine(SetClassOverPanel());
    }

    public IEnumerator SetClassOverPanel()
    {
        this.gameObject.SetActive(true);
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        yield return StartCoroutine(Bg.FadeIn(0.3f));
        foreach (var item in showExamStudents)
        {
            item.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        Title.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        SoundManager.Instance.PlaySound("盖章", 0.5f);
        int totalMoney = 0;
        int totalFame = 0;

        // Rows are matched to results by position, so showExamStudents needs at least as many
        // entries as there are results. For example, 5 results fill rows 0 to 4 and leave any
        // later rows hidden.
        int i = 0;
        foreach (var examResult in ClassEventManager.Instance.examResults)
        {
            // These sums are only displayed. The rewards themselves are credited per row inside
            // ShowExamStudent.SetStudent.
            totalMoney += examResult.Reward;
            totalFame += examResult.FameReward;
            showExamStudents[i].gameObject.SetActive(true);
            showExamStudents[i].SetStudent(examResult);
            i++;
            SoundManager.Instance.PlaySound("同学收获知识", 0.5f);
            yield return new WaitForSeconds(0.4f);
        }
        ShowMoneyGain.text = "资金+" + totalMoney.ToString();
        ShowFameGain.text = "名声+" + totalFame.ToString();
        RewardText.gameObject.SetActive(true);
        SoundManager.Instance.PlaySound("同学收获知识", 0.5f);
        yield return StartCoroutine(ShowContinueText());

        while (!waitForClick)
        {
            yield return null;
        }
        // Cleared so that a later showing of the panel waits for a fresh click.
        waitForClick = false;
        SoundManager.Instance.PlayComfirmSound();
        yield return StartCoroutine(HideContinueText());
        UIPanelManager.Instantce.ExamOver();
    }



    IEnumerator ShowContinueText()
    {
        yield return StartCoroutine(ClickContinue.GetComponent<UIAnimation>().FadeIn(0.1f));
        ClickerContinueIsReady = true;
    }
    IEnumerator HideContinueText()
    {
        ClickerContinueIsReady = false;
        yield return StartCoroutine(ClickContinue.GetComponent<UIAnimation>().FadeOut(0.1f));
    }
}
