/*
 * Introduces the starting students one at a time. An induction message leads into a coroutine
 * that, for each entry in GameManager.StudentList, fills the detail view, fades in the content
 * parts in turn and waits for Continue. After the last student the panel fades out and a dialogue
 * plays. The dialogue's callback destroys all panels and runs the yearly gift check for the
 * morning save point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowStudentAtBegginingPanel : MonoBehaviour
{
    public NewStudentInfoDetail newStudentInfoDetail;
    public UIAnimation ShowStudentAnimator;
    public InductionBox inductionBox;

    public List<UIAnimation> ContentAnimator;

    public Text ShowCurrentNoText;
    private bool IsContinue;
    public Button button;

    public void ShowAllInduction()
    {
        inductionBox.ShowInduction("今天是你成为老师的第一天，你的心情兴奋而忐忑。；首先，先来认识一下你接下来的学生吧。", () =>
        {
            ShowStudentAtBeggining();
        });

    }

    public void ShowInduction(string Say)
    {
        inductionBox.ShowInduction(Say, () =>
        {
            ShowStudentAtBeggining();
        });
    }
    public void ShowStudentAtBeggining()
    {

        StartCoroutine(DoShowStudentAtBegginning());
    }

    IEnumerator DoShowStudentAtBegginning()
    {
        // Starts at 1 to match the displayed position of the current student.
        int i = 1;

        foreach (var item in GameManager.Instance.StudentList)
        {
            newStudentInfoDetail.ShowDetail(item);


            // The denominator is the constant 6, not the list length. The button caption changes
            // to close only when i equals 6.
            ShowCurrentNoText.text = "第" + i.ToString() + "/6名";

            if (i == 6)
            {
                button.GetComponentInChildren<Text>().text = "关闭";
            }

            // All content parts are hidden first so each student's details fade in afresh.
            foreach (var Animator in ContentAnimator)
            {
                Animator.gameObject.SetActive(false);
            }

            // The slide-in from below runs only if the container is not already active itself.
            if (!ShowStudentAnimator.gameObject.activeSelf)
            {
                yield return StartCoroutine(ShowStudentAnimator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 200f));
            }
            // Content parts fade in one after another, 0.4 s each, in list order.
            foreach (var Animator in ContentAnimator)
            {
                yield return StartCoroutine(Animator.FadeIn(0.4f));
            }
            // Reset before waiting so a Continue press from the previous student does not skip
            // this one.
            IsContinue = false;
            while (!IsContinue)
            {
                yield return null;
            }
            i++;
        }

        yield return StartCoroutine(ShowStudentAnimator.FadeOut(0.3f));


        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "感觉都是些好孩子呢。；那么准备一下就去课堂上课吧，我可等不及看到这些同学们了。", "我", () =>
             {
                 UIPanelManager.Instantce.DestroyAllPanel();
                 GameManager.Instance.CheckEverYearGift(SaverPoint.Morning);
             });
    }

    /// <summary>
    /// Sets the flag the coroutine polls each frame.
    /// </summary>
    public void Continue()
    {
        SoundManager.Instance.PlayComfirmSound();
        IsContinue = true;
    }



}
