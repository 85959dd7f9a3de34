/*
 * Runs the morning screen shown before a lesson. ShowNewBeforeClass opens the panel and hides the
 * begin buttons, then a coroutine slides in the bars, seats the students one after another and
 * only then fills the student event panel. MorningSay picks a first-person line from the day's
 * state and, once the dialogue ends, opens course selection or fades in the class or exam button.
 * Those buttons lead to ClassBeggin, ExamBeggin or BegginReview, which hand control to the class,
 * exam or review flow. TeachProcessDisplay stays hidden while no course is set, and
 * FirstDaySelectCourseDone brings it back once a course has been chosen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBeforeClass : MonoBehaviour
{
    /// <summary>
    /// Seat slots. An inactive slot counts as free, and the seating methods fill free slots in list
    /// order.
    /// </summary>
    public List<MorningStudentDisplay> morningStudentDisplayList;
    public UIAnimation BegginClassBtn;
    public UIAnimation BegginReviewBtn;
    public UIAnimation BegginExamBtn;
    public StudentEventPanel studentEvent;
    public TeachProcessDisplay teachProcessDisplay;
    public UIAnimation TopItems;
    public UIAnimation BottemItems;
    public Reminder ExamREminder;
    public NewSelectCoursePanel newSelectCoursePanel;
    public ArrangeReviewPanel arrangeReviewPanel;
    public SelectCoursePanel selectCoursePanel;

    /// <summary>
    /// The class and exam buttons are hidden here, and only the matching MorningSay branch fades
    /// one of them back in.
    /// </summary>
    public void ShowNewBeforeClass() {
        gameObject.SetActive(true);
        BegginClassBtn.gameObject.SetActive(false);
        BegginExamBtn.gameObject.SetActive(false);

        // With no current course there is no progress to show, so the display is hidden until
        // DoFirstDaySelectCourseDone turns it back on.
        if (ClassEventManager.Instance.CurrentCourse == null)
        {
            teachProcessDisplay.gameObject.SetActive(false);
        }
        else
        {
            teachProcessDisplay.SetTeachProcessDisplay(ClassEventManager.Instance.CurrentCourse);
        }

        ExamREminder.SetReminder();
        StartCoroutine(DoShowNewBeforeClass());
    }

    public void ShowStudentInform()
    {
        ExamREminder.SetReminder();
        // Slides the exam reminder in from the right by 150 units over 0.3 seconds.
        StartCoroutine(ExamREminder.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右, 0.3f, 150));
    }

    IEnumerator DoShowNewBeforeClass() {
        // This coroutine is started but not awaited, so the bottom bar slides in while the top bar
        // does.
        StartCoroutine(BottemItems.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
        // The following steps wait only for the top bar's 0.4 s move, then a 0.2 s pause.
        yield return StartCoroutine(TopItems.MoveInFixDistance(MoveInDerection.从上, 0.4f, 150));
        yield return new WaitForSeconds(0.2f);
        yield return StartCoroutine(ShowAllStudentSit());
        // This runs only after every student has been seated.
        studentEvent.SetStudentEventPanel();
    }

    /// <summary>
    /// Chooses between three paths. With no current course the player is sent to course selection.
    /// Otherwise an exam day shows the exam button and any other day shows the class button. Each
    /// path also slides in the student reminder when the dialogue closes.
    /// </summary>
    public void MorningSay() {
        if (ClassEventManager.Instance.CurrentCourse == null)
        {

            // The fixed first-day line is used only when there is no current course on the first
            // day of the first year. Later days without a course draw one of two random lines.
            if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天))
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "同学们都到齐了，今天是开学第一天，我要加油给孩子们留下一个好印象啊。" + "；" +
                    "对了，先想想先给同学们上哪门课吧。", "我", delegate {
                        ShowSelectCoursePanel();
                        ShowStudentInform();
                    });
            }
            else
            {
                string[] words = {"之前的课程内容完成了，新课该上那门课呢？", "同学们到齐了，今天上课之前得选一下接下来的课程。" };
                string word = words[UnityEngine.Random.Range(0, words.Length)];
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我", delegate {
                    ShowSelectCoursePanel();
                    ShowStudentInform();
                });
            }


        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.考试日))
        {
            // This exam-day branch is reached only when a current course exists, because a missing
            // course is checked first.
            string[] words = { "今天是考试日啊，希望同学们能取得一个自己满意的成绩。", "同学们的状态看起来还不错，那就准备开始考试吧。", "嗯嗯，同学们都到齐了，是时候发卷子了。"};
            string word = words[UnityEngine.Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我", delegate {
                ShowBegginExamBtn();
                ShowStudentInform();
            });
        }
        else
        {
            string[] words = {"嗯，看来同学们都到齐了，现在准备开始上课吧。","好，是时候开始上课了。", 
                "呼，赶紧调整好上课状态，要开始上课了。", "今天孩子们看起来都挺精神的，希望后面的上课一切顺利。", };
            string word = words[UnityEngine.Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我", delegate {
                ShowBegginClassBtn();
                ShowStudentInform();   
            });
        }


    }

    /// <summary>
    /// Fills only the first inactive slot, then stops. If every slot is active the student is not
    /// shown.
    /// </summary>
    public void ShowStudentSit(StudentInfo student)
    {
        foreach (MorningStudentDisplay morningStudentDisplay in morningStudentDisplayList) {
            if (!morningStudentDisplay.gameObject.activeSelf) {
                morningStudentDisplay.gameObject.SetActive(true);
                morningStudentDisplay.SetMorningStudentDisplay(student);
                StartCoroutine(morningStudentDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右, 0.3f, 400));
                break;
            }
        }
    }

    /// <summary>
    /// Each free slot takes the next student in StudentList order, plays a sound and slides up 200
    /// units. There is a 0.2 s gap between students, so three students take about 0.6 s.
    /// </summary>
    IEnumerator ShowAllStudentSit()
    {
        int i = 0;
        foreach (MorningStudentDisplay morningStudentDisplay in morningStudentDisplayList)
        {
            if (!morningStudentDisplay.gameObject.activeSelf)
            {
                morningStudentDisplay.gameObject.SetActive(true);
                // i moves forward only for slots that are filled, so the second free slot gets
                // StudentList[1] even if an active slot comes before it.
                morningStudentDisplay.SetMorningStudentDisplay(GameManager.Instance.StudentList[i++]);
                StartCoroutine(morningStudentDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下, 0.3f, 200));
                SoundManager.Instance.PlaySound("出现声", 0.5f);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    /// <summary>
    /// Same slot and student pairing as ShowAllStudentSit, but with no animation, sound or delay.
    /// </summary>
    public void ShowAllStudentSitImmediatly() {
        int i = 0;
        foreach (MorningStudentDisplay morningStudentDisplay in morningStudentDisplayList) {
            if (!morningStudentDisplay.gameObject.activeSelf) {
                morningStudentDisplay.gameObject.SetActive(true);
                morningStudentDisplay.SetMorningStudentDisplay(GameManager.Instance.StudentList[i++]);
            }
        }
    }

    public void ShowBegginClassBtn()
    {
        StartCoroutine(BegginClassBtn.FadeIn(0.4f));
    }

    public void ShowBegginReviewBtn()
    {
        StartCoroutine(BegginReviewBtn.FadeIn(0.4f));
    }

    public void ShowBegginExamBtn()
    {
        StartCoroutine(BegginExamBtn.FadeIn(0.4f));
    }

    public void ShowReviewOption()
    {
        StartCoroutine(newSelectCoursePanel.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下,0.3f, 200));
    }

    /// <summary>
    /// The confirm sound and the bell play before ClassEventManager arranges today's lessons.
    /// </summary>
    public void ClassBeggin()
    {
        SoundManager.Instance.PlayComfirmSound();
        SoundManager.Instance.PlaySound("上课铃", 0.5f);
        ClassEventManager.Instance.DoArrangeTodayClass();

    }

    /// <summary>
    /// The panel is activated before ShowArrangeReviewPanel is called on it.
    /// </summary>
    public void BegginReview()
    {
        SoundManager.Instance.PlayComfirmSound();
        
        arrangeReviewPanel.gameObject.SetActive(true);
        arrangeReviewPanel.ShowArrangeReviewPanel();
    }

    public void ExamBeggin()
    {
        SoundManager.Instance.PlayComfirmSound();
        SoundManager.Instance.PlaySound("上课铃", 0.5f);
        UIPanelManager.Instantce.ExamBeggin();
    }

    public void ShowSelectCoursePanel()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(selectCoursePanel.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
        selectCoursePanel.SetSelectCoursePanel();
    }

    public void FirstDaySelectCourseDone()
    {
        StartCoroutine(DoFirstDaySelectCourseDone());
    }

    /// <summary>
    /// Waits for the selection panel to finish its 0.3 s fade before the progress display appears.
    /// </summary>
    IEnumerator DoFirstDaySelectCourseDone()
    {
        yield return StartCoroutine(selectCoursePanel.gameObject.GetComponent<UIAnimation>().FadeOut(0.3f));
        teachProcessDisplay.gameObject.SetActive(true);
        // Reads CurrentCourse at this point, so the course must already be set when
        // FirstDaySelectCourseDone is called.
        teachProcessDisplay.SetTeachProcessDisplay(ClassEventManager.Instance.CurrentCourse);
        StartCoroutine(teachProcessDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从上, 0.3f, 150));
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "好啦，那么准备开始上课吧。", "我", delegate {
            ShowBegginClassBtn();
        });
        
    }
}
