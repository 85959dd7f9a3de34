/*
 * Holds the class arrangement: a review, or a quiz over one to three copies of a chosen paper,
 * each with its own action cost. SelectCourse resets the box for the chosen type and binds the
 * option buttons. SelectReviewOption keeps exactly one option highlighted. DoArrangement pays the
 * cost and the papers, then sends a ReviewInfo to the class event manager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sent to ClassEventManager: the course type, the paper's good name and how many copies are
/// tested.
/// </summary>
public struct ReviewInfo
{
    public SelectCourseType selectCourseType;
    public string PaperName;
    public int CourseNo;
    public ReviewInfo(SelectCourseType selectCourseType, string PaperName, int CourseNo)
    {
        this.selectCourseType = selectCourseType;
        this.PaperName = PaperName;
        this.CourseNo = CourseNo;
    }
}

public class ArrangmentBox : MonoBehaviour
{
    public ReviewOption reviewOption1;
    public ReviewOption reviewOption2;
    public ReviewOption reviewOption3;
    [HideInInspector] public ReviewOption CurrentSelectReviewOption;

    public Text CurrentReviewArrangementText;
    public Text CurrentSelectTimeText;
    [HideInInspector] public SelectCourseType CurrentSelectCouseType;
    [HideInInspector] public Inventory CurrentSelectPaper;
    [HideInInspector] public int ReviewCourseNo;
    public int CurrentActionComsum;

    public void SelectCourse(SelectCourseType selectCourseType, Inventory paper)
    {
        CurrentSelectCouseType = selectCourseType;
        CurrentReviewArrangementText.text = selectCourseType.ToString();
        CurrentSelectTimeText.text = "-";
        CurrentSelectReviewOption = null;
        switch (selectCourseType)
        {
            case SelectCourseType.复习:
                if (CurrentSelectReviewOption != null)
                {
                    CurrentSelectReviewOption.CancleThis();
                    CurrentSelectReviewOption = null;
                }
                CurrentSelectPaper = null;

                reviewOption1.gameObject.SetActive(false);
                reviewOption2.gameObject.SetActive(false);
                reviewOption3.gameObject.SetActive(false);
                break;
            case SelectCourseType.小测验:
                // paper must not be null for a quiz, since its Amout is read below.
                CurrentSelectPaper = paper;
                reviewOption1.gameObject.SetActive(true);
                reviewOption2.gameObject.SetActive(true);
                reviewOption3.gameObject.SetActive(true);
                // Costs rise by 5 per extra paper: 22, 27 and 32 action points. Options 2 and 3
                // are enabled only when the stack is large enough; with Amout 2, options 1 and 2
                // are enabled and option 3 is not.
                reviewOption1.SetReviewOption("测验一份试卷", 22, true, () =>
                {
                    SelectReviewOption(reviewOption1);
                    ReviewCourseNo = 1;
                    CurrentActionComsum = 22;

                });
                if (CurrentSelectPaper.Amout >= 2)
                    reviewOption2.SetReviewOption("测验两份试卷", 27, true, () => { SelectReviewOption(reviewOption2); ReviewCourseNo = 2; CurrentActionComsum = 27; });
                else
                    reviewOption2.SetReviewOption("测验两份试卷", 27, false, () => { SelectReviewOption(reviewOption2); });
                if (CurrentSelectPaper.Amout >= 3)
                    reviewOption3.SetReviewOption("测验三份试卷", 32, true, () => { SelectReviewOption(reviewOption3); ReviewCourseNo = 3; CurrentActionComsum = 32; });
                else
                    reviewOption3.SetReviewOption("测验三份试卷", 32, false, () => { SelectReviewOption(reviewOption3); });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Works like a radio button. The previous option is deselected, the new one is highlighted,
    /// and its name is copied into the time text.
    /// </summary>
    public void SelectReviewOption(ReviewOption reviewOption)
    {
        SoundManager.Instance.PlayComfirmSound();
        if (CurrentSelectReviewOption != null)
        {
            CurrentSelectReviewOption.CancleThis();
        }
        CurrentSelectReviewOption = reviewOption;
        reviewOption.ActiveThis();
        CurrentSelectTimeText.text = reviewOption.OptionNameText.text;
    }

    public void DoArrangement()
    {
        SoundManager.Instance.PlaySound("上课铃", 0.5f);

        SoundManager.Instance.PlayComfirmSound();
        // A quiz can't be arranged until a paper count has been picked. A review needs no option.
        if (CurrentSelectCouseType == SelectCourseType.小测验 && CurrentSelectReviewOption == null)
        {
            string message = "还没选择今天要测试多少份试卷呢。";
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, message, "我", null);
            return;
        }
        switch (CurrentSelectCouseType)
        {
            case SelectCourseType.复习:
                ClassEventManager.Instance.ArrangeTodayReviewEvent();
                break;
            case SelectCourseType.小测验:
                // If the action points can't be paid, nothing else happens. Otherwise
                // ReviewCourseNo copies are removed and the exam event gets the same count; option
                // 3, for example, costs 32 points and 3 papers.
                if (Player.Instance.TryConsumAction(CurrentActionComsum))
                {
                    InventoryManager.Instance.LoseGood(CurrentSelectPaper, ReviewCourseNo);
                    ClassEventManager.Instance.ArrangeTodayExamEvent(new ReviewInfo(SelectCourseType.小测验, CurrentSelectPaper.GoodName, ReviewCourseNo));
                }
                break;
        }
    }

}
