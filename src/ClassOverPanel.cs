/*
 * Runs the end-of-class results screen as coroutines in three variants: regular lesson, review
 * lesson and test. Each variant hides the student slots, shows the title, reveals one slot per
 * student at 0.4 s intervals, then fades in a click-to-continue prompt and waits until Update
 * reports a mouse click. The lesson and review variants then open the course-upgrade panel or tell
 * UIPanelManager the class is over. ClickerContinueIsReady and waitForClick are shared by all
 * variants, so two running at once would be released by the same click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassOverPanel : MonoBehaviour
{

    /// <summary>
    /// Slots are filled by position. Each variant indexes this list directly, so it must have at
    /// least as many slots as there are students to show, or ArgumentOutOfRangeException is thrown
    /// partway through the reveal.
    /// </summary>
    public List<SingleStudentResultDisplay> singleStudentResultDisplaysList = new List<SingleStudentResultDisplay>();

    public CourseUpgrade courseUpgrade;

    public GameObject SingleClassAchivementPrefabs;
    public Transform Content;
    public Text ClassOverAchivementText;
    public Text TeachExpGain;


    public UIAnimation CloseBtn;

    public GameObject Title;

    public UIAnimation ClickContinue;

    public UIAnimation Bg;


    /// <summary>
    /// Becomes true only after the prompt's fade-in finishes, so a click during the fade-in is
    /// ignored.
    /// </summary>
    private bool ClickerContinueIsReady = false;
    /// <summary>
    /// Latched by Update and reset by the waiting coroutine after use, so each wait needs a fresh
    /// click.
    /// </summary>
    private bool waitForClick = false;

    /// <summary>
    /// Polls every frame. GetMouseButtonDown is true only on the frame the left button is pressed,
    /// so holding the button counts as one click.
    /// </summary>
    private void Update()
    {
        if(ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }
    /// <summary>
    /// Starts the coroutine on this component, so the panel's GameObject must be active when this
    /// is called.
    /// </summary>
    public void SetReviewOverPanel(List<ClassOverInfo> classOverInfo)
    {
        StartCoroutine(DoSetReviewOverPanel(classOverInfo));
    }
  
    /// <summary>
    /// Each entry of classOverInfo fills the display slot at its position; slots past the list stay
    /// hidden.
    /// </summary>
    private IEnumerator DoSetReviewOverPanel(List<ClassOverInfo> classOverInfo)
    {
        CloseBtn.gameObject.SetActive(false);
        foreach (SingleStudentResultDisplay singleStudentResultDisplay in singleStudentResultDisplaysList)
        {
            singleStudentResultDisplay.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        Title.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        int index = 0;
        foreach (ClassOverInfo info in classOverInfo)
        {
            singleStudentResultDisplaysList[index].gameObject.SetActive(true);
            singleStudentResultDisplaysList[index].SetThisAfterReviewOver(info);
            index++;
            yield return new WaitForSeconds(0.4f);
        }
        // The prompt is fully faded in before clicks count, and it is faded out before the next
        // panel is chosen.
        yield return StartCoroutine(ShowContinueText());
        while (!waitForClick)
        {
            yield return null;
        }
        waitForClick = false;
        yield return StartCoroutine(HideContinueText());
        // The upgrade panel is given CurrentCourse before ClassEventManager.CourseUpgrade runs, so
        // it is built from the course as it stands when the class ends.
        if (ClassEventManager.Instance.CurrentCourse.CheckUpgrade())
        {
            courseUpgrade.SetCourseUpgrade(ClassEventManager.Instance.CurrentCourse);
            ClassEventManager.Instance.CourseUpgrade();
        }
        else
        {
            UIPanelManager.Instantce.CLassOver();
        }
    }
  
    /// <summary>
    /// Returns an IEnumerator with no wrapper, so callers must run it with StartCoroutine. The
    /// texts are cleared first so the previous class's grade and experience are not visible during
    /// the reveal.
    /// </summary>
    public IEnumerator SetClassOverPanel()
    {
        ClassOverAchivementText.text = "";
        TeachExpGain.text = "";
        CloseBtn.gameObject.SetActive(false);
        foreach (SingleStudentResultDisplay singleStudentResultDisplay in singleStudentResultDisplaysList)
        {
            singleStudentResultDisplay.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);  
        Title.SetActive(true);      
        yield return new WaitForSeconds(0.3f);
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        float TotalKnowlege = 0;
        int index = 0;
        // Sums every seated student's StudentKnowlegeGain while revealing the slots. This total
        // alone decides the grade.
        foreach (StudentSit studentSit in ClassEventManager.Instance.NoEmptySit)
        {
            singleStudentResultDisplaysList[index].gameObject.SetActive(true); 
            singleStudentResultDisplaysList[index].SetThis(studentSit);
            TotalKnowlege += studentSit.studentSitValue.StudentKnowlegeGain;
            index++;
            SoundManager.Instance.PlaySound("同学收获知识", 0.2f);
            yield return new WaitForSeconds(0.4f);
        }
        ClassOverAchivment classOverAchivment = JudgeClassOverAchivment(TotalKnowlege);
        ClassOverAchivementText.text = "评价：" + classOverAchivment.ToString();
        yield return new WaitForSeconds(0.4f);
        SoundManager.Instance.PlaySound("同学收获知识", 0.2f);
        // Each step of the grade enum adds 3 to a base of 15. For example, an enum value of 1
        // gives 15, and a value of 3 gives 15 + 2 * 3 = 21.
        int TeachBaseExp = 15 + ((int)classOverAchivment -1) * 3;
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, TeachBaseExp, false);
        TeachExpGain.text = "教学经验+" + TeachBaseExp.ToString();
        yield return new WaitForSeconds(0.4f);
        yield return StartCoroutine(ShowContinueText());
        while (!waitForClick)
        {
            yield return null;
        }
        waitForClick = false;
        yield return StartCoroutine(HideContinueText());
        // A null CurrentCourse skips the upgrade check and goes straight to the class-over
        // transition.
        if (ClassEventManager.Instance.CurrentCourse != null)
        {
            if (ClassEventManager.Instance.CurrentCourse.CheckUpgrade())
            {
                courseUpgrade.SetCourseUpgrade(ClassEventManager.Instance.CurrentCourse);
                ClassEventManager.Instance.CourseUpgrade();               
            }
            else
            {
                UIPanelManager.Instantce.CLassOver();
            }
        }
        else
        {
            UIPanelManager.Instantce.CLassOver();
        }
    }

    /// <summary>
    /// Test variant. It ends right after the click without hiding the prompt or switching panels,
    /// so ClickerContinueIsReady stays true and the caller that awaited it decides what comes next.
    /// </summary>
    public IEnumerator SetTestClassOverPanel(List<TestStudentValue> testStudentValues)
    {
        CloseBtn.gameObject.SetActive(false);
        foreach (SingleStudentResultDisplay singleStudentResultDisplay in singleStudentResultDisplaysList)
        {
            singleStudentResultDisplay.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        Title.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        int index = 0;
        foreach (TestStudentValue testStudentValue in testStudentValues)
        {
            singleStudentResultDisplaysList[index].gameObject.SetActive(true);
            singleStudentResultDisplaysList[index].SetThis(testStudentValue);
            index++;
            yield return new WaitForSeconds(0.4f);
        }
        yield return StartCoroutine(ShowContinueText());
        while (!waitForClick)
        {
            yield return null;
        }
        waitForClick = false;
    }
    /// <summary>
    /// The ready flag is set only after FadeIn completes.
    /// </summary>
    IEnumerator ShowContinueText()
    {
        yield return StartCoroutine(ClickContinue.GetComponent<UIAnimation>().FadeIn());
        ClickerContinueIsReady = true;
    }
    /// <summary>
    /// 淡出点击继续字样
    /// </summary>
    /// <returns></returns>
    IEnumerator HideContinueText()
    {
        // Cleared before the fade-out starts, so a click during the fade cannot latch waitForClick
        // for a later wait.
        ClickerContinueIsReady = false;
        yield return StartCoroutine(ClickContinue.GetComponent<UIAnimation>().FadeOut());
    }

    /// <summary>
    /// Lower bounds are inclusive and are checked from the top down. 600 and above gives A, 450
    /// gives B, 300 gives C, 150 gives D, and anything lower, including negatives, gives E. For
    /// example, 449.5 gives C.
    /// </summary>
    ClassOverAchivment JudgeClassOverAchivment(float TotalKnowlege)
    {
        if (TotalKnowlege >= 600)
        {
            return ClassOverAchivment.A;
        }
        else if (TotalKnowlege >= 450)
        {
            return ClassOverAchivment.B;
        }
        else if (TotalKnowlege >= 300)
        {
            return ClassOverAchivment.C;
        }
        else if (TotalKnowlege >= 150)
        {
            return ClassOverAchivment.D;
        }
        else
        {
            return ClassOverAchivment.E;
        }
    }
}
