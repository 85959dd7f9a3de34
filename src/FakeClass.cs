/*
 * UI components for a school-management game. They reveal graduates one at a time, page through a
 * cohort's exam results with score-band counts, resize scroll content to fit grid or horizontal
 * children, play the classroom entrance animation, and type out guide text that waits for clicks.
 * Several of them share one pattern: a coroutine runs a timed sequence, and at each pause it polls
 * a click flag that Update sets only while a ready flag is on. The reveal chain and the guide
 * sequences advance only through these flags, so the ready flag must be raised before the wait
 * loop begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps through graduatePanel.StudentGraduateInfoList one entry at a time. Each entry's coroutine
/// ends by calling ContinueShowGraduateSingleStudent. This chains the entries until the list runs
/// out, and then control passes to graduatePanel.ShowTotalStudentGrade.
/// </summary>
public class GraduateSingleStduentDisplay : MonoBehaviour
{
    public Text StudentNameText;
    public Text StudentKnowlegeText;
    public Image StudentPortrait;
    public UIAnimation ShowStudentGrade;
    public Text StudentGrade;
    public Text StudentRank;

    public TextManager Content;
    public UIAnimation ShowMoneyGain, ShowFameGain;

    public UIAnimation ClickContinue;


    public GraduatePanel graduatePanel;
    /// <summary>
    /// Gates click detection so that presses during the reveal animations are ignored. waitForClick
    /// is set by Update, then read and cleared by the coroutine.
    /// </summary>
    private bool ClickerContinueIsReady;
    private bool waitForClick;

    void Update()
    {
        // GetMouseButtonDown is true only on the frame the press starts, so one press raises the
        // flag once.
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;
        }
    }


    /// <summary>
    /// Blanks the card before each student so every reveal starts hidden. The portrait and grade
    /// text are not cleared here because they are overwritten before they become visible.
    /// </summary>
    private void ResetAll()
    {
        ClickerContinueIsReady = false;
        waitForClick = false;
        StudentNameText.text = "";
        StudentKnowlegeText.text = "";
        ShowStudentGrade.gameObject.SetActive(false);
        Content.gameObject.SetActive(false);
        ShowMoneyGain.gameObject.SetActive(false);
        ShowFameGain.gameObject.SetActive(false);
        ClickContinue.gameObject.SetActive(false);

    }

    /// <summary>
    /// Starts the chain at index 0 without a bounds check, so the list must hold at least one
    /// entry.
    /// </summary>
    public void BegginShowGraduateSingleStudent()
    {
        this.gameObject.SetActive(true);

        ResetAll();
        // After the post-increment the counter is 1, which is what the coroutine tests to play the
        // panel slide-in only for the first student.
        ShowGraduateCount = 0;
        GraduateInfo graduateInfo = graduatePanel.StudentGraduateInfoList[ShowGraduateCount];
        ShowGraduateCount++;
        this.StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(graduateInfo.student);
        StartCoroutine(DoShowGraduateSingleStudent(graduateInfo));
    }


    /// <summary>
    /// Runs at the end of each student's coroutine. With 3 entries, the calls after students 1 and
    /// 2 show indices 1 and 2. The call after student 3 finds the counter at 3, equal to Count, and
    /// shows the summary instead.
    /// </summary>
    public void ContinueShowGraduateSingleStudent()
    {
        ResetAll();
        if (ShowGraduateCount < graduatePanel.StudentGraduateInfoList.Count)
        {
            GraduateInfo graduateInfo = graduatePanel.StudentGraduateInfoList[ShowGraduateCount];
            ShowGraduateCount++;
            this.StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(graduateInfo.student);
            StartCoroutine(DoShowGraduateSingleStudent(graduateInfo));
        }
        else
        {
            graduatePanel.ShowTotalStudentGrade();
        }
    }

    /// <summary>
    /// Index of the next entry to show, which also equals the number of entries already started.
    /// </summary>
    private int ShowGraduateCount;

    #region 动画
    public UIAnimation UIanimator;
    private IEnumerator DoShowGraduateSingleStudent(GraduateInfo graduateInfo)
    {
        // Only the first student slides the whole panel in from the top, 400 units over 0.4s.
        // Later students reuse the panel in place.
        if (ShowGraduateCount == 1)
        {
            yield return StartCoroutine(UIanimator.MoveInFixDistance(MoveInDerection.从上, 0.4f, 400));
        }
        yield return new WaitForSeconds(0.3f);
        StudentNameText.text = graduateInfo.student.StudentName;
        SoundManager.Instance.PlayTapSound();
        yield return new WaitForSeconds(0.3f);
        StudentKnowlegeText.text = "知识：" + graduateInfo.student.studentValue.GetKnowlegeDisplay();
        SoundManager.Instance.PlayTapSound();
        StudentGrade.text = "成绩：" + graduateInfo.Grade + "分";
        // Yields until the grade stamp finishes scaling, so the stamp sound plays as it lands.
        yield return StartCoroutine(ShowStudentGrade.ScaleToNormal(1.5f, 0.5f, 0.5f));
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        string FrontContent = "";
        string BackContent = "";
        // Red rich-text label with the school and its rating. Casting School to SchoolRank reuses
        // the underlying number, so the rating shown is the SchoolRank member with that same
        // number.
        string SchoolName = "<color=red>" + graduateInfo.SchoolName + "(评级" + ((SchoolRank)graduateInfo.SchoolName).ToString() + ")</color>";
        // Picks the sentence around the school name by school. The first case sets only
        // FrontContent and leaves BackContent empty. A School value with no case leaves both
        // strings empty.
        switch (graduateInfo.SchoolName)
        {
            case School.落榜:
                FrontContent = graduateInfo.student.StudentName + "同学完成了考试，这位同学成绩很差，让家人以及自己都觉得继续读书也没有用，于是辍学回家了。";
                break;
            case School.乡镇级普通中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩挺差的，幸运的是被 ";
                BackContent = " 录取！得已继续自己的学生生涯。";
                break;
            case School.乡镇级重点中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩一般，勉强够上了 ";
                BackContent = " 的大门！可以继续自己的学生生涯了。";
                break;
            case School.县级普通中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩还可以，被 ";
                BackContent = " 录取！正式地走出了大山。应该会有个更好的前程吧！";
                break;
            case School.县级重点中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩挺不错的！被 ";
                BackContent = " 录取！已经超过了绝大部分乡下的孩子了，大家为他骄傲！";
                break;
            case School.市级普通中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩很不错！被 ";
                BackContent = " 录取！大家都难以想象村子里出了这样一个孩子！";
                break;
            case School.市级高级中学:
                FrontContent = graduateInfo.student.StudentName + "同学成绩名列前茅！被 ";
                BackContent = " 录取！父母知道这个消息后高兴得差点晕过去！";
                break;

            case School.省级普通中学:
                FrontContent = graduateInfo.student.StudentName + "同学惊为天人！被 ";
                BackContent = " 录取！他们家摆了十几桌桌酒席为他祝贺！";
                break;

            case School.省级重点中学:
                FrontContent = graduateInfo.student.StudentName + "同学冠绝全省！被 ";
                BackContent = " 录取！真的是大山里飞出了金凤凰！";
                break;

            case School.全国重点中学:
                FrontContent = graduateInfo.student.StudentName + "同学在全国都排名前列！被 ";
                BackContent = " 录取！这真是百年难见的奇人！";
                break;
            case School.全国重点实验中学:
                FrontContent = graduateInfo.student.StudentName + "同学的成绩惊天动地！被 ";
                BackContent = " 录取！从此全国的学校里都流传这位同学的传说！";
                break;
        }
        // The content text object is turned on just before the typing coroutine, because ResetAll
        // hid it.
        Content.gameObject.SetActive(true);
        yield return StartCoroutine(Content.DoGraduateText(FrontContent, BackContent, 0.03f, SchoolName));
        // Both gain labels are filled before their scale-in animations start, so each appears
        // already showing its value.
        ShowMoneyGain.GetComponent<Text>().text = "资金+" + graduateInfo.Money;
        ShowFameGain.GetComponent<Text>().text = "名声+" + graduateInfo.Fame;
        yield return StartCoroutine(ShowMoneyGain.ScaleToNormal(1.5f, 0.3f, 0.3f));
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        yield return StartCoroutine(ShowFameGain.ScaleToNormal(1.5f, 0.3f, 0.3f));
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        // Money and fame are credited to the player only here, after both gains have animated.
        Player.Instance.GainMoneyAndSound(graduateInfo.Money);
        Player.Instance.GainFame(graduateInfo.Fame);

        yield return StartCoroutine(ClickContinue.FadeIn(0.5f));

        // The ready flag goes up only after the prompt has faded in, so a click during the earlier
        // animations cannot skip this wait.
        ClickerContinueIsReady = true;
        while (!waitForClick)
        {
            yield return null;
        }
        SoundManager.Instance.PlayComfirmSound();
        // Both flags are cleared before the next student starts. This coroutine ends right after
        // ContinueShowGraduateSingleStudent starts the next one.
        waitForClick = false;
        ClickerContinueIsReady = false;
        ContinueShowGraduateSingleStudent();

    }
    #endregion
}
/// <summary>
/// Shows one cohort's exam results. Score-band statistics are computed once, and results are paged
/// six at a time into the showSingleGraduateStudentList slots. PageNum and MaxPageNum are shared
/// between ShowGraduateStudentPanel, NextPage and LastPage, and the arrow buttons are shown or
/// hidden to keep paging within 1..MaxPageNum.
/// </summary>
public class GraduateStudentPanel : MonoBehaviour
{
    public UIAnimation uiAnimation;
    public GameObject NoStudent;
    public GameObject Content;
    public Text Title;
    public GameObject LeftButton, RightButton;
    public List<ShowSingleGraduateStudent> showSingleGraduateStudentList; // 展示学生个人数值
    public Text Statistic700;
    public Text Statistic650;
    public Text Statistic600;
    public Text Statistic550;
    public Text Statistic500;
    public Text Statistic450;
    public Text Statistic400;
    public Text TopGrade;
    public Text PageText;
    [HideInInspector] public int PageNum;
    [HideInInspector] public int MaxPageNum;
    private List<StudentMiddleExamResult> studentMiddleExamResult;

    /// <summary>
    /// 展示这届学生列表
    /// </summary>
    /// <param name="studentMiddleExamResult"> 这届学生列表</param>
    public void ShowGraduateStudentPanel(List<StudentMiddleExamResult> studentMiddleExamResult)
    {
        Title.text = "第1届学生";
        this.studentMiddleExamResult = studentMiddleExamResult;
        // The slide-in is started but not awaited, so the content is filled in during the same
        // frame.
        StartCoroutine(uiAnimation.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));

        // With no results only NoStudent is shown. Statistics, pages and buttons are left
        // untouched.
        if (studentMiddleExamResult.Count == 0)
        {

            Content.SetActive(false);
            NoStudent.SetActive(true);
        }
        else
        {
            NoStudent.SetActive(false);

            int grade700 = 0;
            int grade650 = 0;
            int grade600 = 0;
            int grade550 = 0;
            int grade500 = 0;
            int grade450 = 0;
            int grade400 = 0;
            // This local starts at 0 and shadows the TopGrade Text field, which is why the label
            // further down is reached through this.
            int TopGrade = 0;
            // The bands do not overlap. A grade counts only in the highest band it reaches, so the
            // 650 band holds 650–699, and the last band holds 400–449.
            foreach (StudentMiddleExamResult middleExamResult in studentMiddleExamResult)
            {
                if (middleExamResult.Grade >= 700)
                {
                    grade700++;
                }
                else if (middleExamResult.Grade >= 650)
                {
                    grade650++;
                }
                else if (middleExamResult.Grade >= 600)
                {
                    grade600++;
                }
                else if (middleExamResult.Grade >= 550)
                {
                    grade550++;
                }
                else if (middleExamResult.Grade >= 500)
                {
                    grade500++;
                }
                else if (middleExamResult.Grade >= 450)
                {
                    grade450++;
                }
                else if (middleExamResult.Grade >= 400)
                {
                    grade400++;
                }
                // The maximum is tracked for every result, independent of which band, if any, it
                // fell into.
                if (middleExamResult.Grade > TopGrade)
                {
                    TopGrade = middleExamResult.Grade;
                }
            }
            Statistic700.text = "700分以上同学：" + grade700.ToString() + "名";
            Statistic650.text = "650分以上同学：" + grade650.ToString() + "名";
            Statistic600.text = "600分以上同学：" + grade600.ToString() + "名";
            Statistic550.text = "550分以上同学：" + grade550.ToString() + "名";
            Statistic500.text = "500分以上同学：" + grade500.ToString() + "名";
            Statistic450.text = "450分以上同学：" + grade450.ToString() + "名";
            Statistic400.text = "400分以上同学：" + grade400.ToString() + "名";
            this.TopGrade.text = "目前最高分：" + TopGrade.ToString();
            // Integer division by the page size. For example, 12 results give 2 pages, and 14
            // results also give 2.
            MaxPageNum = studentMiddleExamResult.Count / 6;
            PageNum = 1;
            PageText.text = PageNum + "/" + MaxPageNum;
            LeftButton.SetActive(false);
            RightButton.SetActive(false);
            // The right arrow appears only when there is a second page. The left arrow stays
            // hidden on page 1.
            if (MaxPageNum > 1)
            {
                RightButton.SetActive(true);
            }
            // Fills every slot with consecutive results starting at (PageNum - 1) * 6. Page 2 with
            // six slots reads indices 6 to 11, so the list needs at least StartNum plus the slot
            // count entries.
            int StartNum = (PageNum - 1) * 6;
            foreach (ShowSingleGraduateStudent showSingleGraduateStudent in showSingleGraduateStudentList)
            {
                showSingleGraduateStudent.SetStudent(studentMiddleExamResult[StartNum]);
                StartNum++;
            }
        }
    }

    /// <summary>
    /// 下一页
    /// </summary>
    public void NextPage()
    {
        // Relies on the right arrow being visible only while PageNum is below MaxPageNum. The
        // right arrow hides on reaching the last page, and the left arrow is always shown
        // afterwards because a previous page now exists.
        PageNum++;
        Title.text = "第" + PageNum.ToString() + "届学生";
        if (PageNum == MaxPageNum)
        {
            RightButton.SetActive(false);
        }
        int StartNum = (PageNum - 1) * 6;
        foreach (ShowSingleGraduateStudent showSingleGraduateStudent in showSingleGraduateStudentList)
        {
            showSingleGraduateStudent.SetStudent(studentMiddleExamResult[StartNum]);
            StartNum++;
        }
        LeftButton.SetActive(true);
        PageText.text = PageNum + "/" + MaxPageNum;
    }

    /// <summary>
    /// 前一页
    /// </summary>
    public void LastPage()
    {
        // Mirror of NextPage. The left arrow hides on reaching page 1, and the right arrow is
        // always shown because a later page now exists.
        PageNum--;
        Title.text = "第" + PageNum.ToString() + "届学生";
        if (PageNum == 1)
        {
            LeftButton.SetActive(false);
        }
        int StartNum = (PageNum - 1) * 6;
        foreach (ShowSingleGraduateStudent showSingleGraduateStudent in showSingleGraduateStudentList)
        {
            showSingleGraduateStudent.SetStudent(studentMiddleExamResult[StartNum]);
            StartNum++;
        }
        RightButton.SetActive(true);
        PageText.text = PageNum + "/" + MaxPageNum;
    }

    public void Close()
    {
        StartCoroutine(DoClose());
    }

    /// <summary>
    /// Fades out over 0.3s and only then destroys the panel, so the fade is visible.
    /// </summary>
    private IEnumerator DoClose()
    {
        yield return StartCoroutine(uiAnimation.FadeOut(0.3f));
        Destroy(this.gameObject);
    }


}
/// <summary>
/// Tracks items placed under a GridLayoutGroup and sets the content height to fit their rows, so a
/// scroll view scrolls over exactly the filled area.
/// </summary>
public class GridLayoutDisplay : MonoBehaviour
{
    private RectTransform contentRectTra;
    [SerializeField] private GridLayoutGroup group;
    List<Transform> items = new List<Transform>();

    private void Awake()
    {
        // Other methods use contentRectTra, so Awake must run before the first AddItem.
        contentRectTra = group.GetComponent<RectTransform>();
    }

    //追加item
    public void AddItem(Transform t)
    {
        // Resets the content's y to 0, scrolling back to the top on every add. The x position is
        // kept.
        contentRectTra.transform.localPosition = new Vector2(contentRectTra.transform.localPosition.x, 0);
        // Scale and position are reset after reparenting so the item starts at the grid's default
        // before the layout group places it.
        t.SetParent(contentRectTra.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        items.Add(t);
        AjustHeight();
    }

    //移除item
    public void RemoveItem(Transform t)
    {
        //先从list中移除  再移除本身
        items.Remove(t);
        // The item leaves the list first because Destroy only takes effect at the end of the
        // frame. AjustHeight must count the list without this item.
        Destroy(t.gameObject);
        AjustHeight();
    }

    /// <summary>
    /// 清除所有item
    /// </summary>
    public void ClearItem()
    {
        // Destroys every child of the content, including children that never went through AddItem,
        // then empties the list so the height drops to 0.
        if (contentRectTra.transform.childCount > 0)
        {
            for (int i = contentRectTra.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(contentRectTra.transform.GetChild(i).gameObject);
            }
            items.Clear();
            AjustHeight();
        }
    }

    /// <summary>
    /// 实时调整高度
    /// </summary>
    public void AjustHeight()
    {
        float y = 0;
        if (items.Count > 0)
        {
            // Six per row is fixed here, whatever constraint the GridLayoutGroup itself uses.
            int OneLineCapacity = 6;

            // Rows rounded up. For example, 6 items give 1 row and 7 items give 2 rows.
            int line = (items.Count + OneLineCapacity - 1) / OneLineCapacity;
            Debug.Log("OneLineCapacity" + OneLineCapacity + "contentRectTra.transform.childCount" + contentRectTra.transform.childCount + "line" + line);
            // Uses 120 per row, plus top padding, plus spacing between rows only. For example, 7
            // items with padding.top 10 and spacing.y 20 give 2*120 + 10 + 20 = 270. Bottom
            // padding is not added. No items gives 0.
            y = (line * 120) + group.padding.top + (group.spacing.y * (line - 1));
        }
        contentRectTra.sizeDelta = new Vector2(contentRectTra.sizeDelta.x, y);
    }




}
/// <summary>
/// Horizontal counterpart of GridLayoutDisplay: the content width is set to fit the children laid
/// out in one row.
/// </summary>
public class HorizontalLayoutDisplay : MonoBehaviour
{
    private RectTransform contentRectTra;
    [SerializeField] private HorizontalLayoutGroup group;
    List<Transform> items = new List<Transform>();

    private void Awake()
    {
        contentRectTra = group.GetComponent<RectTransform>();
    }
    //追加item
    public void AddItem(Transform t)
    {
        // Unlike the grid version, adding an item does not reset the scroll position.
        t.SetParent(contentRectTra.transform);
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        items.Add(t);
        AjustWidth();
    }

    //移除item
    public void RemoveItem(Transform t)
    {
        //先从list中移除  再移除本身
        items.Remove(t);
        Destroy(t.gameObject);
        AjustWidth();
    }

    //清除所有item
    public void ClearItem()
    {
        if (contentRectTra.transform.childCount > 0)
        {
            for (int i = contentRectTra.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(contentRectTra.transform.GetChild(i).gameObject);
            }
            items.Clear();
            AjustWidth();
        }

    }

    //实时调整宽度
    public void AjustWidth()
    {
        float x = 0;
        for (int i = 0; i < items.Count; i++)
        {
            x += items[i].GetComponent<RectTransform>().sizeDelta.x;
        }
        // Math.Max keeps the gap count at 0 for an empty list. For example, three items 100 wide
        // with left padding 10 and spacing 5 give 300 + 10 + 2*5 = 320. An empty list still gets
        // the left padding rather than 0.
        x += group.padding.left + Math.Max(items.Count - 1, 0) * group.spacing;
        contentRectTra.sizeDelta = new Vector2(x, contentRectTra.sizeDelta.y);
    }


}
/// <summary>
/// Plays the classroom entrance: the top bar, staggered seats, then the blackboard and reminder.
/// The two coroutines run the same sequence. One uses the current course from ClassEventManager and
/// plays appearance sounds; the other takes the course type as a parameter and plays none.
/// </summary>
public class InClassPanel : MonoBehaviour
{

    public List<UIAnimation> StudentSitList;
    public UIAnimation Top;
    public TeachProcessDisplay processDisplay;
    public ClassEventDisplayBoard displayBoard;
    public UIAnimation BlackBorad;
    public ClassRemainder classRemainder;

    /// <summary>
    /// Wraps the coroutine so it can be started from a plain call. ReviewBeggin has no such
    /// wrapper, so its caller must start it.
    /// </summary>
    public void ShowStudentSit()
    {
        StartCoroutine(DoShowStudentSit());
    }

    public IEnumerator DoShowStudentSit()
    {
        // Everything is hidden first so each entrance animation starts from an empty room. The
        // board and process texts are set before anything slides in.
        BlackBorad.gameObject.SetActive(false);
        foreach (UIAnimation studentSit in StudentSitList)
        {
            studentSit.gameObject.SetActive(false);
        }
        classRemainder.gameObject.SetActive(false);
        displayBoard.SetClassBegginInfo();
        processDisplay.SetTeachProcessDisplay(ClassEventManager.Instance.CurrentCourse);
        // Not awaited, so the top bar slides while the seats start appearing.
        StartCoroutine(Top.MoveInFixDistance(MoveInDerection.从上, 0.2f, 100));
        // Seats start 0.15s apart while each slide lasts 0.25s, so neighbouring slides overlap.
        // With four seats the last one starts at 0.45s.
        foreach (UIAnimation studentSit in StudentSitList)
        {
            SoundManager.Instance.PlaySound("出现声", 0.5f);
            studentSit.gameObject.SetActive(true);
            StartCoroutine(studentSit.MoveInFixDistance(MoveInDerection.从下, 0.25f, 200));
            yield return new WaitForSeconds(0.15f);
        }
        // A short pause after the last seat, then the blackboard and the reminder slide in
        // together. Neither is awaited, so the coroutine ends as they begin.
        yield return new WaitForSeconds(0.15f);
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        StartCoroutine(BlackBorad.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
        displayBoard.SetClassEventDisplay();
        StartCoroutine(classRemainder.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右, 0.2f, 200));
        classRemainder.SetClassRemainder();


    }

    /// <summary>
    /// Same sequence as DoShowStudentSit, but it is driven by the given course type, passed to both
    /// displays, and plays no sounds.
    /// </summary>
    public IEnumerator ReviewBeggin(SelectCourseType selectCourseType)
    {
        BlackBorad.gameObject.SetActive(false);
        foreach (UIAnimation studentSit in StudentSitList)
        {
            studentSit.gameObject.SetActive(false);
        }
        classRemainder.gameObject.SetActive(false);
        displayBoard.SetClassBegginInfo();
        processDisplay.SetTeachProcessDisplay(selectCourseType);
        StartCoroutine(Top.MoveInFixDistance(MoveInDerection.从上, 0.2f, 100));
        foreach (UIAnimation studentSit in StudentSitList)
        {
            studentSit.gameObject.SetActive(true);
            StartCoroutine(studentSit.MoveInFixDistance(MoveInDerection.从下, 0.25f, 200));
            yield return new WaitForSeconds(0.15f);
        }
        yield return new WaitForSeconds(0.15f);
        StartCoroutine(BlackBorad.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
        displayBoard.SetClassEventDisplay(selectCourseType);
        StartCoroutine(classRemainder.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右, 0.2f, 200));
        classRemainder.SetClassRemainder();
    }






}
/// <summary>
/// Types guide text in segments. Content is split on the full-width semicolon, each segment is
/// typed out, and a click is required before the next segment. After the last segment the optional
/// action runs and the box fades out. The object is kept for reuse.
/// </summary>
public class InductionBox : MonoBehaviour
{
    public TextManager ShowText;
    public UIAnimation UIanimator;
    public UIAnimation ClickContinue;
    private bool isReadyToClick;
    private bool IsClick;
    private void Update()
    {
        // GetMouseButton is true on every frame the button is held, not only on the first frame of
        // a press.
        if (isReadyToClick && Input.GetMouseButton(0))
        {
            IsClick = true;
        }
    }

    public void ShowInduction(string Content, Action action)
    {
        StartCoroutine(DoShowInduction(Content, action));
    }
    private IEnumerator DoShowInduction(string Content, Action action)
    {
        ShowText.ClearAllText();
        ClickContinue.gameObject.SetActive(false);
        yield return StartCoroutine(UIanimator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
        // Text without a separator gives one segment, and an empty string gives a single empty
        // segment.
        string[] segments = Content.Split('；');

        for (int i = 0; i < segments.Length; i++)
        {
            yield return StartCoroutine(ShowText.DoText(segments[i], 0.02f));
            // IsClick is cleared only after the prompt has faded in, so clicks made while the text
            // was typing cannot skip this wait.
            yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
            isReadyToClick = true;
            IsClick = false;
            while (!IsClick)
            {
                yield return null;
            }
        }

        // The action runs once, after the last segment is dismissed and before the fade starts.
        // Null is allowed.
        if (action != null)
        {
            action();
        }

        // Not awaited. The coroutine ends while the box is still fading.
        StartCoroutine(UIanimator.FadeOut(0.3f));

    }
}
/// <summary>
/// Same segmented, click-to-continue sequence as InductionBox, except that the panel destroys
/// itself once the fade-out ends.
/// </summary>
public class InductionPanel : MonoBehaviour
{
    public TextManager ShowText;
    public UIAnimation UIanimator;
    public UIAnimation ClickContinue;
    private bool isReadyToClick;
    private bool IsClick;
    private void Update()
    {
        if (isReadyToClick && Input.GetMouseButton(0))
        {
            IsClick = true;
        }
    }

    /// <summary>
    /// 播放到特定台词就调用Action
    /// </summary>
    /// <param name="Content"></param>
    /// <param name="action"></param>
    public void ShowInduction(string Content, Action action)
    {
        StartCoroutine(DoShowInduction(Content, action));
    }

    /// <summary>
    /// 有特定时机执行函数，就加当Action传入
    /// </summary>
    /// <param name="Content"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    private IEnumerator DoShowInduction(string Content, Action action)
    {
        ShowText.ClearAllText();
        ClickContinue.gameObject.SetActive(false);
        yield return StartCoroutine(UIanimator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
        string[] segments = Content.Split('；');

        for (int i = 0; i < segments.Length; i++)
        {
            yield return StartCoroutine(ShowText.DoText(segments[i], 0.02f));
            yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
            isReadyToClick = true;
            IsClick = false;
            while (!IsClick)
            {
                yield return null;
            }
        }

        // Despite the summary above, the action runs only after every segment has been clicked
        // through, not partway through.
        if (action != null)
        {
            action();
        }

        StartCoroutine(UIanimator.FadeOut(0.3f));
        // Invoke finds the method by its string name, so renaming DestroyThis needs this string
        // changed too. The 0.3s delay matches the fade duration.
        Invoke("DestroyThis", 0.3f);
    }

    private void DestroyThis()
    {
        Destroy(this.gameObject);
    }


}
