/*
 * Lets the player choose between a review class and a quiz, then hands the choice to the
 * ArrangmentBox, which stays hidden behind the tips until one is picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrangeReviewPanel : MonoBehaviour
{
    public UIAnimation animator;
    public ArrangmentBox arrangmentBox;
    public ExamArrangement examArrangement;
    public GameObject Tips;

    public void ShowArrangeReviewPanel()
    {
        arrangmentBox.gameObject.SetActive(false);
        Tips.SetActive(true);
        examArrangement.SetThisOriginal();
        StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
    }

    public void Arrangexitijiangjie()
    {
        SoundManager.Instance.PlayComfirmSound();
        Tips.SetActive(false);
        arrangmentBox.gameObject.SetActive(true);
        arrangmentBox.SelectCourse(SelectCourseType.复习, null);
    }

    public void ArrangeXiaoceyan()
    {
        SoundManager.Instance.PlayComfirmSound();
        // A quiz needs a paper in the exam arrangement slot. Its inventory entry is passed on so
        // the box can offer as many copies as the stack holds.
        if (examArrangement.showGood.isEmpty == true)
        {
            string message = "还没选择试卷呢，要先选试卷，才能安排测验。";
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, message, "我", null);
            return;
        }
        Tips.SetActive(false);
        arrangmentBox.gameObject.SetActive(true);
        arrangmentBox.SelectCourse(SelectCourseType.小测验, examArrangement.showGood.thisInventory);
    }
}
