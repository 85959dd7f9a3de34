/*
 * Drives the graduation sequence. GraduateBeggin fades in the intro texts and waits for a click.
 * Then an induction panel's callback computes every student's exam result into
 * StudentGraduateInfoList and starts the single-student display. GraduateShowGradePanel reads that
 * list by index, so GenerateGradeuateScore must run before it, and that panel calls
 * ShowNextSceanBtn when its summary ends. NewYear plays the closing transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One student's result: the score, the school, and the money and fame it earns.
/// </summary>
public struct GraduateInfo
{
    public StudentInfo student;
    public int Grade;
    public School SchoolName;
    public int Money;
    public int Fame;

    public GraduateInfo(StudentInfo student, int grade, School schoolName, int money, int fame)
    {
        this.student = student;
        Grade = grade;
        SchoolName = schoolName;
        Money = money;
        Fame = fame;
    }

}
public class GraduatePanel : MonoBehaviour
{
    public List<GraduateInfo> StudentGraduateInfoList;
    public List<UIAnimation> BegginingTextList;
    public GraduateShowGradePanel graduateshoGradePanel;
    public GraduateSingleStduentDisplay graduateSingleStduentDisplay;
    public UIAnimation Btn;
    public UIAnimation BlackCover;
    public UIAnimation NewYearText;
    private bool ClickerContinueIsReady;
    bool waitForClick;
    // Update is called once per frame
    void Update()
    {
        if (ClickerContinueIsReady && Input.GetMouseButtonDown(0))
        {
            waitForClick = true;
        }
    }
    public void GraduateBeggin()
    {
        StartCoroutine(DoGraduateBeggin());

    }
    IEnumerator DoGraduateBeggin()
    {
        foreach (UIAnimation textAnimation in BegginingTextList)
        {
            yield return StartCoroutine(textAnimation.FadeIn(0.5f));
            SoundManager.Instance.PlayTapSound();
            yield return new WaitForSeconds(0.5f);
        }

        // Reset before clicks are enabled, so that clicks made during the fades are ignored.
        waitForClick = false;
        ClickerContinueIsReady = true;
        while (!waitForClick)
        {
            yield return null;
        }
        SoundManager.Instance.PlayComfirmSound();
        // The fades run in parallel and are not awaited; the 0.5 second wait below matches their
        // length.
        foreach (UIAnimation textAnimation in BegginingTextList)
        {
            StartCoroutine(textAnimation.FadeOut(0.5f));
        }
        // 开始表演学期结束后的单个学生因为不同的中考成绩进入的学校
        // 生成考分，计算学校，记录情况
        yield return new WaitForSeconds(0.5f);
        // 展示学生的中考结果
        UIPanelManager.Instantce.ShowInductionPanel("你和同学们经过了几天紧张的考试终于回到家了。；那么现在来看一下孩子们最后的中考成绩吧。", () =>
        {
            GenerateGradeuateScore();
            ShowSingleShowGraduationStudent();
        });
    }
    public void ShowSingleShowGraduationStudent()
    {
        graduateshoGradePanel.gameObject.SetActive(true);
        graduateSingleStduentDisplay.BegginShowGraduateSingleStudent();
    }
    public void ShowTotalStudentGrade()
    {
        graduateSingleStduentDisplay.gameObject.SetActive(false);
        graduateshoGradePanel.ShowGradePanel();
    }

    public void ShowNextSceanBtn()
    {
        StartCoroutine(Btn.FadeIn(0.4f));
    }
    /// <summary>
    /// Rebuilds StudentGraduateInfoList from scratch on each call, but appends to the two
    /// ClassEventManager result lists.
    /// </summary>
    public void GenerateGradeuateScore()
    {
        StudentGraduateInfoList = new List<GraduateInfo>();
        foreach (StudentInfo student in GameManager.Instance.StudentList)
        {
            // 计算中考分数
            float RankScore = student.studentValue.知识 / 200f;
            // A logistic curve on 知识/200, shifted and scaled, so for non-negative 知识 the score
            // stays in [0, 750). Example: 知识 2000 gives RankScore 10; 1.07^-10 ≈ 0.508 and 1/1.508
            // ≈ 0.663; minus 0.5 and times 1500 gives ≈ 244.5, which truncates to 244.
            int MarkScore = (int)((1.0f / (1 + Mathf.Pow(1.07f,-RankScore )) - 0.5f )* 1500);
            // Every 50 points is one School step, clamped to 4..14: 244 gives 4, and 知识 10000
            // scores 700, which gives 14. Money is SchoolNum*2+35 and fame is the truncated
            // SchoolNum*1.5 plus 2, so school 4 yields 43 and 8, and school 14 yields 63 and 23.
            int SchoolNum = MarkScore / 50;
            SchoolNum = Mathf.Clamp(SchoolNum, 4, 14);
            GraduateInfo info = new GraduateInfo(student,
                MarkScore, (School)SchoolNum, SchoolNum * 2 + 35, (int)(SchoolNum * 1.5f) + 2);
            StudentGraduateInfoList.Add(info);


            // 分数结果存储到考试彩蛋中
            string Stuimg = "";
            // The image key is "Girl" or "Boy" followed by PortraitNo.
            if (student.sex == Sex.女)
            {
                Stuimg = "Girl" + student.PortraitNo.ToString();
            }
            else
            {
                Stuimg = "Boy" + student.PortraitNo.ToString();

            }
            StudentMiddleExamResult studentMiddleExamResult = new StudentMiddleExamResult(student.StudentName, Stuimg, student.studentValue.知识,
                     MarkScore, (School)SchoolNum);
            ClassEventManager.Instance.studentMiddleExamResultList.Add(studentMiddleExamResult);
            ClassEventManager.Instance.studentLastMiddleExamResultList.Add(studentMiddleExamResult);
        }

    }

    public void NewYear()
    {
        StartCoroutine(DoNewYear());
    }
    /// <summary>
    /// The black cover fades in and is left in place; only NewYearText fades back out before
    /// UIPanelManager.NewYear takes over.
    /// </summary>
    IEnumerator DoNewYear()
    {
        SoundManager.Instance.StopMusic();
        yield return StartCoroutine(BlackCover.FadeIn(1));
        yield return StartCoroutine(NewYearText.FadeIn(0.5f));
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(NewYearText.FadeOut(0.5f));
        UIPanelManager.Instantce.NewYear();


    }
}
