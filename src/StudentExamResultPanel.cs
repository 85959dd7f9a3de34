/*
 * Presents exam results from ClassEventManager.Instance.examResults one student at a time, with
 * CurrentDisplayStudentCount as the shared index. SetStudentEventPanel resets the panel and runs
 * ShowStudentEventOnebyOne for the first result. Each MiddleBtn click calls ShowNextStudent, which
 * either advances and runs DoShowNextStudent or closes the panel and asks the ExamPanel for the
 * exam-over view. Two SingleStudentResultDisplay slots take turns: the visible one slides out, the
 * other slides in with the next student, and their references are swapped. Each result reveals a
 * grade stamp, three text lines, and a happiness change that matches the amount written in the
 * third line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StudentExamResultPanel : MonoBehaviour
{
    public SingleStudentResultDisplay studentDisplay;
    /// <summary>
    /// The off-screen slot that DoShowNextStudent fills and slides in; it swaps roles with
    /// studentDisplay after each transition.
    /// </summary>
    public SingleStudentResultDisplay NagtiveStudentDisplay;
    public Text Content1;
    public Text Content2;
    public Text Content3;
    public ExamPanel examPanel;
    public Button MiddleBtn;
    /// <summary>
    /// Index into examResults of the result currently shown.
    /// </summary>
    [HideInInspector] public int CurrentDisplayStudentCount;
    public UIAnimation uianimation;

    public UIAnimation ShowStudentGrade;
    
   

    public void SetStudentEventPanel()
    {
        gameObject.SetActive(true);
        // If a CanvasGroup is present, alpha is restored to 1 so the panel is visible even when it
        // was left faded.
        if (GetComponent<CanvasGroup>() != null)
        {
            GetComponent<CanvasGroup>().alpha = 1;
        }

        CurrentDisplayStudentCount = 0;

        // Reads the first result before any count check, so examResults must hold at least one
        // entry when this is called.
        studentDisplay.SetThis(ClassEventManager.Instance.examResults[CurrentDisplayStudentCount].student, true);
        MiddleBtn.gameObject.SetActive(false);
        Content1.text = "";
        Content2.text = "";
        Content3.text = "";
        SoundManager.Instance.PlaySound("出现声",0.5f);
        // The stamp, texts and button are revealed by the coroutine, so this returns before they
        // appear.
        StartCoroutine(ShowStudentEventOnebyOne());
    }

    public IEnumerator ShowStudentEventOnebyOne()
    {
       yield return StartCoroutine(uianimation.ScaleIn());

        // Checks the index after the scale-in; an out-of-range index ends the sequence with
        // nothing shown.
        if (CurrentDisplayStudentCount >= ClassEventManager.Instance.examResults.Count)
        {
            
            yield break;
        }

        ExamResult examResult = ClassEventManager.Instance.examResults[CurrentDisplayStudentCount];
        SetContent(examResult);

        // The grade text is the enum name itself, joined to the 成绩： label.
        ShowStudentGrade.GetComponentInChildren<Text>().text = "成绩："+examResult.examRank.ToString();
        SoundManager.Instance.PlaySound("盖章",0.5f);
        yield return StartCoroutine(ShowStudentGrade.ScaleToNormal(1.8f,0.2f));
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn());
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content2.GetComponent<UIAnimation>().FadeIn());
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn());
        // These amounts must stay in step with the numbers SetContent writes into Content3 (不及格
        // -3, 及格 +1, 中等 +3, 良好 +5, 优秀 +6) and with the copy in DoShowNextStudent.
        switch (examResult.examRank)
        {
            case ExamRank.不及格:
                studentDisplay.Gainhappiness(-3);
                break;
            case ExamRank.中等:
                studentDisplay.Gainhappiness(3);
                break;
            case ExamRank.优秀:
                studentDisplay.Gainhappiness(6);
                break;
            case ExamRank.及格:
                studentDisplay.Gainhappiness(1);
                break;
            case ExamRank.良好:
                studentDisplay.Gainhappiness(5);
                break;
        }

        // Clearing listeners first keeps one handler per reveal; otherwise each shown student
        // would add another and a single click would advance several times.
        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(()=> {ShowNextStudent();});
        // Started without waiting, so this coroutine ends while the button is still fading in.
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn());

        
    }

    /// <summary>
    /// Blanks and hides the three texts, the grade stamp and the button so the next student's
    /// reveal starts from an empty panel.
    /// </summary>
    private void ResetAllDisplay()
    {
        MiddleBtn.gameObject.SetActive(false);
        Content1.text = "";
        Content1.gameObject.SetActive(false);
        Content2.gameObject.SetActive(false);
        Content3.gameObject.SetActive(false);
        Content2.text = "";
        Content3.text = "";
        ShowStudentGrade.gameObject.SetActive(false);
    }

    public void ShowNextStudent()
    {
        ResetAllDisplay();

        // Advances only while another result remains: with three results, index 0 or 1 moves on
        // and index 2 takes the closing branch.
        if (CurrentDisplayStudentCount < ClassEventManager.Instance.examResults.Count - 1)
        {
           CurrentDisplayStudentCount++;
           StartCoroutine(DoShowNextStudent());

        }
        else
        {
            // The scale-out is not awaited, so the exam-over panel is requested while this panel
            // is still shrinking.
            StartCoroutine(uianimation.ScaleOut(0.3f));
            examPanel.ShowShowExamOverPanel();
        }

        
        
    }

    IEnumerator DoShowNextStudent()
    {
        SoundManager.Instance.PlayComfirmSound();
        ExamResult examResult = ClassEventManager.Instance.examResults[CurrentDisplayStudentCount];
        // The visible slot slides out to the left over 0.5 s. After a 0.2 s head start, the other
        // slot is filled and slides in from the right, so the two move at the same time.
        StartCoroutine(studentDisplay.GetComponent<UIAnimation>().MoveOutFixDistance(MoveInDerection.从左,0.5f,500));
        yield return new WaitForSeconds(0.2f);
        NagtiveStudentDisplay.SetThis(examResult.student, true);
        yield return StartCoroutine(NagtiveStudentDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.5f, 500));

        // Swapping makes studentDisplay name the slot now on screen, which the happiness change
        // below and the next transition rely on.
        SingleStudentResultDisplay previousDisplay = studentDisplay;
        studentDisplay = NagtiveStudentDisplay;
        NagtiveStudentDisplay = previousDisplay; //挪个位置

        SetContent(examResult);

        ShowStudentGrade.GetComponentInChildren<Text>().text = "成绩：" + examResult.examRank.ToString();
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        yield return StartCoroutine(ShowStudentGrade.ScaleToNormal(1.8f, 0.2f));
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn());
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content2.GetComponent<UIAnimation>().FadeIn());
        SoundManager.Instance.PlayTapSound();
        yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn());

        // Same rank-to-happiness table as ShowStudentEventOnebyOne.
        switch (examResult.examRank)
        {
            case ExamRank.不及格:
                studentDisplay.Gainhappiness(-3);
                break;
            case ExamRank.中等:
                studentDisplay.Gainhappiness(3);
                break;
            case ExamRank.优秀:
                studentDisplay.Gainhappiness(6);
                break;
            case ExamRank.及格:
                studentDisplay.Gainhappiness(1);
                break;
            case ExamRank.良好:
                studentDisplay.Gainhappiness(5);
                break;
        }

        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(() => { ShowNextStudent(); });
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn());
    }

    void SetContent(ExamResult examResult)
    {
        // The first line states the grade by enum name, the second adds a random remark for that
        // rank, and the third states the happiness change.
        Content1.text = examResult.student.StudentName + "同学这次考试的成绩为" + examResult.examRank.ToString();

        

        switch (examResult.examRank)
        {
            case ExamRank.不及格:
                string[] failLines = new string[3] {
                "心知肚明自己有多少斤两，这次考试不及格也在预料之中，但是一想到回家就要遭受爸妈的混和双打，心里就难过得想哭。",
                "虽然心里有一些准备，但是考试成绩如此之差还是超出了自己的想象，他陷入了深深地自卑中。",
                "这次考试成绩那么差，他感觉没脸见人了，自信心受到了严重的打击。"};
                // Random.Range with int bounds excludes the upper bound, so each of the three
                // remarks has an equal chance.
                string failLine = failLines[Random.Range(0, failLines.Length)];


                Content2.text = examResult.student.StudentName + "同学" + failLine;
              

                Content3.text = examResult.student.StudentName + "同学心情-3。";
                break;


            case ExamRank.中等:
                string[] averageLines = new string[3] {
                "这次成绩平平，不算好也不算差，至少没有落到不及格的地步，他感觉自己下次得更加努力。",
                "对自己的成绩预估得还算准确，这个成绩至少不会被人说三道四，也不会被羡慕，倒也是挺省心。",
                "虽然这次已经考完了，但是他觉得自己不应该在这个阶段，他应该要向往更高分。"};

                string averageLine = averageLines[Random.Range(0, averageLines.Length)];

              

                Content2.text = examResult.student.StudentName + "同学" + averageLine;
                

                Content3.text = examResult.student.StudentName + "同学心情+3。";
                break;


            case ExamRank.优秀:
                string[] excellentLines = new string[3] {
                "这次的成绩非常完美，他想着晚上爸妈听到自己成绩后开学的模样，心里不禁美滋滋的。",
                "万万没想到自己能考那么高分，他喜出望外，恨不得早点回家分享给家人听。",
                "平时积累得很多，上课也很认真，这次考试得到高分他感觉其实是实至名归。"};

                string excellentLine = excellentLines[Random.Range(0, excellentLines.Length)];

            



                Content2.text = examResult.student.StudentName + "同学" + excellentLine;
               

                Content3.text = examResult.student.StudentName + "同学心情+6。";
                break;


            case ExamRank.及格:

             

                string[] passLines = new string[3] {
                "这次低分飘过，刚刚及格，差一点不及格让他感觉真幸运。",
                "尽管没有到不及格的地步，但是他还是不太想跟家人说自己的成绩，他只能暗自庆幸没有不及格。",
                "这次考试离不及格只有一步之遥，他悬着的心稍微放下了一些，但是刚刚及格的分数也让他自豪不起来。"};

                string passLine = passLines[Random.Range(0, passLines.Length)];

          

                Content2.text = examResult.student.StudentName + "同学" + passLine;
                

                Content3.text = examResult.student.StudentName + "同学心情+1。";
                break;


            case ExamRank.良好:

                string[] goodLines = new string[3] {
                "这次考的成绩还算不错了，他自己还算比较满意，希望下次能够冲击更高分。",
                "考得不错，他想这下可以放心地回家告诉家人自己的成绩了。",
                "这次考试的成绩虽然不算完美，但也可以说是可圈可点，他感觉心情不错。"};

                string goodLine = goodLines[Random.Range(0, goodLines.Length)];

               


                Content2.text = examResult.student.StudentName + "同学" + goodLine;
              

                Content3.text = examResult.student.StudentName + "同学心情+5。";
                break;
        }




    }
}
