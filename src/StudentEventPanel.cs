/*
 * Steps through ClassEventManager.Instance.StudentEventAndStudentList one entry at a time. For
 * each entry it shows the student's card and the texts of their late and homework events, then
 * passes control to NewBeforeClass with a closing line picked from the day's TimeProcess.
 * SetStudentEventPanel opens the panel and starts ShowStudentEventOnebyOne for the first entry;
 * from then on, button listeners drive everything else. ShowNextStudent moves
 * CurrentDisplayStudentCount forward and runs DoShowNextStudent. Ignored, Punishment and
 * DeepPunishment apply a mood change and a day counter to the current student, then offer the
 * advance button again. On first days every entry is shown with only a continue button; on other
 * days MoveToNextStudent skips to flagged entries, and the number of bad events decides which
 * reprimand is offered. Once the index passes the list, EndThisPanel chooses the closing dialogue
 * and the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SetStudentEventPanel must run before any button callback, because it fixes IsTheFirstDay and
/// resets the index the callbacks read.
/// </summary>
public class StudentEventPanel : MonoBehaviour
{
    /// <summary>
    /// Receives the closing calls from EndThisPanel and ReveiwSay (a begin-class, begin-exam or
    /// begin-review button, or the course picker, followed by ShowStudentInform); the filtered
    /// transition also hands each shown student to its ShowStudentSit.
    /// </summary>
    public NewBeforeClass newBeforeClass;
    /// <summary>
    /// Card for the current student, and the one Gainhappiness is applied through. It trades places
    /// with NagtiveStudentDisplay on each transition, so after a transition it names the card last
    /// slid in.
    /// </summary>
    public SingleStudentResultDisplay studentDisplay;
    /// <summary>
    /// Off-screen partner card: the next student is loaded into it and moved in from the right
    /// while the other card moves out, then the two references swap.
    /// </summary>
    public SingleStudentResultDisplay NagtiveStudentDisplay;
    /// <summary>
    /// Content1 and Content2 hold the event lines and Content3 the prompt or result line; in this
    /// code Content4 is only ever cleared.
    /// </summary>
    public Text Content1;
    public Text Content2;
    public Text Content3;
    public Text Content4;
    /// <summary>
    /// LeftBtn carries the reprimand choice, RightBtn the ignore choice and MiddleBtn the advance;
    /// each rebind clears old listeners first, so repeated rounds do not stack handlers.
    /// </summary>
    public Button LeftBtn;
    public Button RightBtn;
    public Button MiddleBtn;
    /// <summary>
    /// Fixed once per opening in SetStudentEventPanel; it selects the first-day flow in both
    /// display coroutines and keeps ShowNextStudent from filtering entries.
    /// </summary>
    bool IsTheFirstDay;

    /// <summary>
    /// Index of the entry on screen. The result coroutines read the student through it after their
    /// fade-ins, so changing it while one is running would apply the effect to another entry.
    /// </summary>
    [HideInInspector]
    public int CurrentDisplayStudentCount;

    /// <summary>
    /// Animation on the first card, used only for the opening ScaleIn; later transitions use each
    /// card's own UIAnimation.
    /// </summary>
    public UIAnimation uianimation;

    /// <summary>
    /// Entry point: it fixes IsTheFirstDay, zeroes the index and clears isShowTime, all of which
    /// the end checks in the coroutines read.
    /// </summary>
    public void SetStudentEventPanel()
    {

        // The three TimeProcess values treated as a first day; any other day type uses the
        // filtered flow.
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新游戏第一天)
            || GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天)
            || GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新学年第一天))
        {
            IsTheFirstDay = true;
        }
        else
        {
            IsTheFirstDay = false;
        }
        
        this.gameObject.SetActive(true);
        // Cleared so a true value left from an earlier opening cannot let the end check pass when
        // MoveToNextStudent finds nothing.
        isShowTime = false;
        // Sets full opacity only when a CanvasGroup is attached, so the panel starts visible
        // whatever state an earlier run left it in.
        if (this.GetComponent<CanvasGroup>() != null)
        {
            this.GetComponent<CanvasGroup>().alpha=1;
        }
        CurrentDisplayStudentCount = 0;
        // Buttons are hidden and texts blanked so nothing from a previous run shows before the
        // first fade-ins.
        LeftBtn.gameObject.SetActive(false);
        RightBtn.gameObject.SetActive(false);
        MiddleBtn.gameObject.SetActive(false);
        Content1.text = "";
        Content2.text = "";
        Content3.text = "";
        Content4.text = "";
        // Only the first entry is shown through ShowStudentEventOnebyOne; later ones come from
        // ShowNextStudent via DoShowNextStudent.
        StartCoroutine(ShowStudentEventOnebyOne());


    }

    /// <summary>
    /// Advances the index to the first entry whose GetWeatherBadEventtype() is true and sets
    /// isShowTime to mark that it found one; on leaving the loop with isShowTime still false the
    /// callers end the panel. Example: with 5 entries where only index 2 returns true, starting at
    /// 0 leaves the index at 2 and isShowTime true.
    /// </summary>
    void MoveToNextStudent()
    {

        // Count is read on each pass; if the index already equals or exceeds it, the loop does
        // nothing and isShowTime keeps its value.
        while (CurrentDisplayStudentCount< ClassEventManager.Instance. StudentEventAndStudentList.Count)
        {
            if (ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].GetWeatherBadEventtype())
            {
                isShowTime=true;
                return;
            }
            else
            {
                CurrentDisplayStudentCount++;
            }
            
        }
    }

    /// <summary>
    /// Set only by MoveToNextStudent when it stops on a flagged entry, and cleared after each end
    /// check. It tells "stopped on the last entry because it is flagged" apart from "ran past the
    /// end".
    /// </summary>
    bool isShowTime;
    /// <summary>
    /// Shows the entry at the current index with a ScaleIn of studentDisplay, where
    /// DoShowNextStudent slides the two cards instead.
    /// </summary>
    public IEnumerator ShowStudentEventOnebyOne()
    {
        SoundManager.Instance.PlaySound("出现声",0.5f);

        // First-day flow: entry 0 is shown without searching, both event texts come from
        // GetContent with the name put in, and only MiddleBtn is offered.
        if (IsTheFirstDay)
        {
            StudentMorningEventAndStudent studentEvent = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount];
            studentDisplay.SetThis(studentEvent.Student, true);
            // Each yield waits for its animation, so things appear in order: card, then Content1,
            // then Content2, then the button.
            yield return StartCoroutine(uianimation.ScaleIn(0.3f));


            string studentName = studentEvent.Student.StudentName;
            string lateText = studentEvent.LateEvent.GetContent().Replace("[同学]", studentName);

            Content1.text = lateText;


            yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));
            string homeworkText = studentEvent.HomeWorkEvent.GetContent().Replace("[同学]", studentName);

            Content2.text = homeworkText;



            yield return StartCoroutine(Content2.GetComponent<UIAnimation>().FadeIn(0.3f));
            MiddleBtn.onClick.RemoveAllListeners();
            MiddleBtn.onClick.AddListener(delegate { ShowNextStudent(); });



            // Not awaited: the coroutine ends while the button is still fading in.
            StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));


        }
        else
        {

            // Non-first-day flow: searches from index 0 for the first flagged entry.
            MoveToNextStudent();
            // Example with 4 entries, none flagged: the search leaves the index at 4, 4 >= 3 and
            // isShowTime is false, so the panel closes. If only entry 3 is flagged, the index is 3
            // but isShowTime is true, so that entry is shown.
            if (CurrentDisplayStudentCount >= ClassEventManager.Instance.StudentEventAndStudentList.Count - 1&&isShowTime==false)
            {
                EndThisPanel();
                yield break;
            }
            // Reset straight after the check so the next search starts from false.
            isShowTime = false;

            StudentMorningEventAndStudent studentEvent = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount];
            studentDisplay.SetThis(studentEvent.Student, true);
            yield return StartCoroutine(uianimation.ScaleIn(0.3f));


            string studentName = studentEvent.Student.StudentName;


            // Counts the bad events shown, from 0 to 2; it decides which box the homework line
            // goes into and which reprimand the left button offers.
            int BadThingCount = 0;

            if (studentEvent.LateEvent.GoodTypeOrBadType.Equals(EventType.坏))
            {
                // Random.Range with int bounds excludes the upper bound, so index 0, 1 or 2 is
                // drawn from these three lines.
                string[] text = { "同学今天迟到了很长时间。","同学今天拖拖拉拉很晚才到教室。","同学今天可能是起晚了，迟到了很久。"};

                string lateLine = text[Random.Range(0, text.Length)];

                Content1.text = studentName + lateLine;

                SoundManager.Instance.PlayTapSound();

                yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));


                BadThingCount++;

            }

            // The homework line goes into Content1 when the late event was not bad (count 0) and
            // into Content2 when it was (count 1).
            if (studentEvent.HomeWorkEvent.GoodTypeOrBadType.Equals(EventType.坏))
            {

                // Only these three symbol strings write a line; for any other value the chosen box
                // keeps its current text, yet the count still rises.
                string temSymbol=studentEvent. GetHomwWorkSymbolStr();
                Debug.Log("Symbol" + temSymbol);
                switch (temSymbol)
                {
                    case "潦草":
                        if (BadThingCount == 0)
                        {
                            Content1.text ="你把作业收上来后发现，"+ studentName+ "同学的作业写得很潦草。";
                        }
                        if (BadThingCount == 1)
                        {
                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业写得很潦草。";

                        }
                        break;
                    case "没写":
                        if (BadThingCount == 0)
                        {
                            Content1.text = "你把作业收上来后发现，" + studentName + "同学的作业根本没写完，空了一大片。";
                        }
                        if (BadThingCount == 1)
                        {
                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业根本没写完，空了一大片。";

                        }
                        break;
                    case "抄袭":
                        if (BadThingCount == 0)
                        {

                            Content1.text = "你把作业收上来后发现，" + studentName + "同学的作业分明就是抄的人家同学的。";
                        }
                        if (BadThingCount == 1)
                        {

                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业分明就是抄的人家同学的。";
                        }

                        break;
                 

                }
                
               

                SoundManager.Instance.PlayTapSound();

                // Fades the same box the switch wrote to.
                if (BadThingCount == 0)
                {
                    yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));

                }
                if (BadThingCount == 1)
                {

                    yield return StartCoroutine(Content2.GetComponent<UIAnimation>().FadeIn(0.3f));

                }



                BadThingCount++;

            }

            SoundManager.Instance.PlayTapSound();

            Content3.text = "你打算怎么办？";

            yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn(0.3f));

            // One bad event offers 批评 through Punishment and two offer 训斥 through DeepPunishment;
            // in both cases RightBtn runs Ignored.
            if (BadThingCount == 1)
            {

                RightBtn.onClick.RemoveAllListeners();
                RightBtn.GetComponentInChildren<Text>().text = "算了";
                RightBtn.onClick.AddListener(delegate { Ignored(); });
                LeftBtn.onClick.RemoveAllListeners();
                LeftBtn.GetComponentInChildren<Text>().text = "批评";
                LeftBtn.onClick.AddListener(delegate { Punishment(); });

                StartCoroutine(LeftBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
                StartCoroutine(RightBtn.GetComponent<UIAnimation>().FadeIn(0.2f));


            }

            if (BadThingCount == 2)
            {

                RightBtn.onClick.RemoveAllListeners();
                RightBtn.GetComponentInChildren<Text>().text = "算了";
                RightBtn.onClick.AddListener(delegate { Ignored(); });
                LeftBtn.onClick.RemoveAllListeners();
                LeftBtn.GetComponentInChildren<Text>().text = "训斥";
                LeftBtn.onClick.AddListener(delegate { DeepPunishment(); });
                StartCoroutine(LeftBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
                StartCoroutine(RightBtn.GetComponent<UIAnimation>().FadeIn(0.2f));


            }



        }
    }



    /// <summary>
    /// Bound to RightBtn; unlike the two reprimands, it has no action cost.
    /// </summary>
    public void Ignored()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoIgnored());
    }

    /// <summary>
    /// Clears the view, shows a random reaction and then the result line, and only after that
    /// records the effect on the student.
    /// </summary>
    IEnumerator DoIgnored()
    {
        ResetAllDisplay();

        string[] text = { "[同学]发现自己没有被呵斥，心里暗暗庆幸。", "[同学]同学逃过一劫没有被批评，开心极了。", "[同学]同学觉得自己犯的错误可能没有被你发现，洋洋得意起来。" };

        string whatSay = text[Random.Range(0, text.Length)];
        // Replace swaps every [同学] marker for the name, so the lines that begin with a marker read
        // correctly.
        string studentName = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.StudentName;

        whatSay = whatSay.Replace("[同学]", studentName);

        Content1.text = whatSay;
        SoundManager.Instance.PlayTapSound();

        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));

        Content3.text = studentName + "同学心情+3，接下来2天，这位同学有更高几率犯错。";
        SoundManager.Instance.PlayTapSound();

        yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn(0.3f));


        // Applied after both fades; the index is read again here, so it must still point at the
        // student the texts named.
        ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.侥幸心理日期剩余 = 2;
        studentDisplay.Gainhappiness(3);


        // Only the advance button is offered after a choice, so each student gets one decision.
        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(delegate { ShowNextStudent(); });
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
    }

    /// <summary>
    /// Costs 3 through Player.Instance.TryConsumAction; when that returns false, only the confirm
    /// sound plays and the choice buttons stay as they were.
    /// </summary>
    public void Punishment()
    {
        SoundManager.Instance.PlayComfirmSound();
        if (Player.Instance.TryConsumAction(3))
        {

            StartCoroutine(DoPunishment());
        }
    }

    /// <summary>
    /// Mild reprimand result: sets 批评影响日期剩余 to 2 and applies -3 happiness to the card now shown.
    /// </summary>
    IEnumerator DoPunishment()
    {
        ResetAllDisplay();
        string[] text = { "[同学]同学羞愧地低下头，似乎是知道自己的错误了。" , "[同学]同学承认了自己做得不好，并且答应接下来改正。" , "被批评后，[同学]同学似乎情绪很低落，但是[同学]同意后面的几天改正这个毛病。" };

        string whatSay = text[Random.Range(0, text.Length)];
        string studentName = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.StudentName;

        // The third line has two markers; Replace fills in both of them.
        whatSay = whatSay.Replace("[同学]", studentName);
        Content1.text = whatSay;
        SoundManager.Instance.PlayTapSound();


        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));
        Content3.text = studentName + "同学心情-3，接下来的2天，这位同学会更高几率表现得很规矩。";

        SoundManager.Instance.PlayTapSound();


        yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn(0.3f));

       ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.批评影响日期剩余 = 2;
        studentDisplay.Gainhappiness(-3);

        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(delegate { ShowNextStudent(); });
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
    }

    /// <summary>
    /// Same 3-point gate as Punishment; the harsher effect lives in DoDeepPunishment.
    /// </summary>
    public void DeepPunishment()
    {
        SoundManager.Instance.PlayComfirmSound();
        if (Player.Instance.TryConsumAction(3))
        {
            StartCoroutine(DoDeepPunishment());
        }
    }

    /// <summary>
    /// Harsher result: after the same fade sequence as DoPunishment, it sets 批评影响日期剩余 to 4 and
    /// applies -4 happiness.
    /// </summary>
    IEnumerator DoDeepPunishment()
    {
        ResetAllDisplay();
        string[] text = { "[同学]同学被训话之后很紧张，连忙承认下次改正。", "听了你的训话之后，[同学]同学低下头沉默不语，看起来是在悔改。", "被训斥后，[同学]同学似乎感觉无地自容，暗暗下定决心改正。" };

        string whatSay = text[Random.Range(0, text.Length)];
        string studentName = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.StudentName;

        whatSay = whatSay.Replace("[同学]", studentName);
        Content1.text = whatSay;
        SoundManager.Instance.PlayTapSound();



        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));
        Content3.text = studentName + "同学心情-4，接下来的3天，这位同学会更高几率表现得规矩。";
        SoundManager.Instance.PlayTapSound();


        yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn(0.3f));

        ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.批评影响日期剩余 = 4;
        studentDisplay.Gainhappiness(-4);

        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(delegate { ShowNextStudent(); });
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
    }



    /// <summary>
    /// Same 3-point gate as the reprimands; the coroutine adds 3 happiness.
    /// </summary>
    public void Praise()
    {
        if (Player.Instance.TryConsumAction(3))
        {
            StartCoroutine(DoPraise());
        }
    }



    IEnumerator DoPraise()
    {
        ResetAllDisplay();
        Content1.text = "";
        string[] text = { "[同学]同学被表扬之后感觉很开心，学习积极性得到了调动。", "[同学]同学谦虚地接受了你的表扬，并答应下次会再接再厉。", "被表扬后，[同学]同学心花怒放，脸上洋溢着笑容。" };

        string whatSay = text[Random.Range(0, text.Length)];
        string studentName = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount].Student.StudentName;

        whatSay = whatSay.Replace("[同学]", studentName);




        // The mood change is appended to the reaction line itself, so only Content1 is faded here.
        Content1.text = whatSay+"心情+3";



        yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));
        studentDisplay.Gainhappiness(3);
        MiddleBtn.onClick.RemoveAllListeners();
        MiddleBtn.onClick.AddListener(delegate { ShowNextStudent(); });
        StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));

    }



    /// <summary>
    /// Called first by every result coroutine and by ShowNextStudent, so earlier lines and buttons
    /// do not remain beside new ones.
    /// </summary>
    void ResetAllDisplay()
    {
        LeftBtn.gameObject.SetActive(false);
        RightBtn.gameObject.SetActive(false);
        MiddleBtn.gameObject.SetActive(false);
        Content1.text = "";
        Content2.text = "";
        Content3.text = "";
        Content4.text = "";
    }



    /// <summary>
    /// The fade-out is started without waiting, so the dialogue opens while the panel is still
    /// fading. Branch order matters: 考试日 is tested first, then a null CurrentCourse, then 临近中考
    /// (reached only when a course is set); any other case gets a begin-class line.
    /// </summary>
    void EndThisPanel()
    {
        StartCoroutine(this.GetComponent<UIAnimation>().FadeOut(0.3f));

    
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.考试日))
        {
            string[] text = { "今天是考试日啊，希望同学们能取得一个自己满意的成绩。", "同学们的状态看起来还不错，那就准备开始考试吧。", "嗯嗯，同学们都到齐了，是时候发卷子了。" };

            string whatSay = text[Random.Range(0, text.Length)];

            // Control passes to newBeforeClass only inside the callback handed to ShowDialogue;
            // every branch below follows this pattern.
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
            {
                newBeforeClass.ShowBegginExamBtn();

            newBeforeClass.ShowStudentInform();


            });


        }

        else if(ClassEventManager.Instance.CurrentCourse == null)
        {
          // No current course and courses still left: the player must pick one, and the wording
          // depends on which first day it is.
          if(!ClassEventManager.Instance.CheckCourseIsComplete())
            {
                if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新游戏第一天))
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "同学们都到齐了，今天是开学第一天，我要加油给孩子们留下一个好印象啊。；对了，先想想先给同学们上哪门课吧。", "我", delegate
                    {
                        newBeforeClass.ShowSelectCoursePanel();

                        newBeforeClass.ShowStudentInform();


                    });
                }
                else if(GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天))
                {
                    // On 第一年第一天 an induction panel is chained inside the dialogue callback, and
                    // the course picker opens only from that panel's callback.
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "同学们都到齐了，今天是开学第一天，我要加油给孩子们留下一个好印象啊。；对了，先想想先给同学们上哪门课吧。", "我", delegate
                    {
                    UIPanelManager.Instantce.ShowInductionPanel("为了开始教学，你需要先选择讲课的科目。；一旦选择科目后，直到课程阶段完成为止都不能更换。；不同科目完成后有不同的奖励，提高教学效果。；最开始建议先上语文课哦，那么去选择语文课吧！", delegate
                    {
                        newBeforeClass.ShowSelectCoursePanel();

                        newBeforeClass.ShowStudentInform();
                    });
                    });
                }
                else
                {
                    // Any other day without a course gets one of these two lines at random before
                    // the picker.
                    string[] text = { "之前的课程内容完成了，新课该上那门课呢？", "同学们到齐了，今天上课之前得选一下接下来的课程。" };

                    string whatSay = text[Random.Range(0, text.Length)];


                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
                    {
                        newBeforeClass.ShowSelectCoursePanel();

                        newBeforeClass.ShowStudentInform();


                    });
                }
            
            }

            //所有课程结束
            else
            {
                // The flag is set before the induction panel is shown, so that panel is offered
                // once; later days go to ReveiwSay.
                if (ClassEventManager.Instance.FirstTimeCompleteCourse == false)
                {
                    ClassEventManager.Instance.FirstTimeCompleteCourse = true;
                    
                    UIPanelManager.Instantce.ShowInductionPanel("恭喜你已经上完了所有课程，从现在开始进入复习阶段。；灵活安排复习内容，能够大量提高同学们的知识。；为了同学们中考取得好成绩，请继续加油吧！", delegate
                    {
                        string[] text = { "所有的课程都上完了，终于到了复习阶段啊。", "课上完了，说明中考也不远了啊。", "不知道今天是给同学们讲解习题还是进行小测验呢。", "今天孩子们看起来都挺精神的，希望后面的复习一切顺利。" };

                        string whatSay = text[Random.Range(0, text.Length)];

                        DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
                        {
                            newBeforeClass.ShowBegginReviewBtn();

                        newBeforeClass.ShowStudentInform();


                        });
                    });
                }
                else
                {
                    //中考复习中
                    ReveiwSay();
                }
            }

        }
        //临近中考复习课
        else if(GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.临近中考))
        {
            // The same show-once pattern for 临近中考, using FirstTimeToMiddleExam.
            if (ClassEventManager.Instance.FirstTimeToMiddleExam == false)
            {
                ClassEventManager.Instance. FirstTimeToMiddleExam = true;

                UIPanelManager.Instantce.ShowInductionPanel("距离中考只剩几天了，从现在开始进入复习阶段。；灵活安排复习内容，能够大量提高同学们的知识。；为了同学们中考取得好成绩，请继续加油吧！", delegate
                {
                    string[] text = { "快中考了，得带大家复习了啊。", "中考也不远了，我都为孩子们紧张。", "不知道今天是给同学们讲解习题还是进行小测验呢。", "今天孩子们看起来都挺精神的，希望后面的复习一切顺利。" };

                    string whatSay = text[Random.Range(0, text.Length)];

                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
                    {
                        newBeforeClass.ShowBegginReviewBtn();

                        newBeforeClass.ShowStudentInform();


                    });
                });
            }
            else
            {
                //中考复习中
                ReveiwSay();
            }
        }
        else
        {
            // Default case with a course in progress: a random line, then the begin-class button.
            string[] text = { "嗯，看来同学们都到齐了，现在准备开始上课吧。", "好，是时候开始上课了。", "呼，赶紧调整好上课状态，要开始上课了。", "今天孩子们看起来都挺精神的，希望后面的上课一切顺利。" };

            string whatSay = text[Random.Range(0, text.Length)];

            DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
            {
                newBeforeClass.ShowBegginClassBtn();


            newBeforeClass.ShowStudentInform();
            });
        }
    }


    /// <summary>
    /// Review-day line: 中考前一天 has a single line (Random.Range(0, 1) can only return 0), other days
    /// draw one of three; both end on the begin-review button.
    /// </summary>
    void ReveiwSay()
    {
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考前一天))
        {
            string[] text = { "明天就是中考了，这是最后一课了啊。" };

            string whatSay = text[Random.Range(0, text.Length)];

            DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
            {
                newBeforeClass.ShowBegginReviewBtn();

            newBeforeClass.ShowStudentInform();


            });
        }
        else
        {
            string[] text = { "开始带大家一起复习吧。", "不知道今天是给同学们讲解习题还是进行小测验呢。", "今天孩子们看起来都挺精神的，希望后面的复习一切顺利。" };

            string whatSay = text[Random.Range(0, text.Length)];


            DialogeManeger.Instance.ShowDialogue(WordType.Myword, whatSay, "我", delegate
            {
                newBeforeClass.ShowBegginReviewBtn();

            newBeforeClass.ShowStudentInform();


            });
        }
    }



    /// <summary>
    /// Advance handler on MiddleBtn. Example with 5 entries: at index 3 it moves to 4 and, off the
    /// first day, searches from 4; at index 4 it skips the coroutine and ends the panel.
    /// </summary>
    public void ShowNextStudent()
    {
        SoundManager.Instance.PlayComfirmSound();
        ResetAllDisplay();
        if (CurrentDisplayStudentCount < ClassEventManager.Instance.StudentEventAndStudentList. Count - 1)
        {
            CurrentDisplayStudentCount++;
            // First days show each entry in turn; other days jump ahead to the next flagged entry,
            // which may run past the end.
            if(!IsTheFirstDay)
            {
                MoveToNextStudent();
            }
           
            StartCoroutine(DoShowNextStudent());
        }
        else
        {
            EndThisPanel();
        }
    }

    /// <summary>
    /// Slides the shown card out to the left, loads the next student into the spare card and slides
    /// it in from the right, then swaps the references.
    /// </summary>
    IEnumerator DoShowNextStudent()
    {

        // Catches a search that ran past the end, for example index 5 in a list of 5.
        if (CurrentDisplayStudentCount > ClassEventManager.Instance.StudentEventAndStudentList.Count - 1)
        {
            EndThisPanel();
            yield break;
        }

        if (IsTheFirstDay)
        {
            StudentMorningEventAndStudent studentEvent = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount];
            StartCoroutine(studentDisplay.GetComponent<UIAnimation>().MoveOutFixDistance(MoveInDerection.从左, 0.5f, 500));

            // The 0.2 s wait overlaps the 0.5 s move-out, so the new card starts moving before the
            // old one has left.
            yield return new WaitForSeconds(0.2f);

            NagtiveStudentDisplay.SetThis(studentEvent.Student, true);


            yield return StartCoroutine(NagtiveStudentDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右, 0.5f, 500));
            // Swap so studentDisplay names the visible card; Gainhappiness in the result
            // coroutines then reaches the right student, and the next transition moves this card
            // out.
            var previousDisplay = studentDisplay;
            studentDisplay = NagtiveStudentDisplay;
            NagtiveStudentDisplay = previousDisplay;
            string studentName = studentEvent.Student.StudentName;
            string lateText = studentEvent.LateEvent.GetContent().Replace("[同学]", studentName);

            Content1.text = lateText;
            SoundManager.Instance.PlayTapSound();

            yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));
            string homeworkText = studentEvent.HomeWorkEvent.GetContent().Replace("[同学]", studentName);

            Content2.text = homeworkText;

            SoundManager.Instance.PlayTapSound();


            yield return StartCoroutine(Content2.GetComponent<UIAnimation>().FadeIn(0.3f));
            MiddleBtn.onClick.RemoveAllListeners();
            MiddleBtn.onClick.AddListener(delegate
            {
                ShowNextStudent();
            });

            StartCoroutine(MiddleBtn.GetComponent<UIAnimation>().FadeIn(0.2f));



        }
        else
        {
            
            // Same end test as in ShowStudentEventOnebyOne, applied to the index ShowNextStudent
            // left.
            if (CurrentDisplayStudentCount >= ClassEventManager.Instance.StudentEventAndStudentList.Count - 1 && isShowTime == false)
            {
                EndThisPanel();
                yield break;
            }
            isShowTime = false;
            StudentMorningEventAndStudent studentEvent = ClassEventManager.Instance.StudentEventAndStudentList[CurrentDisplayStudentCount];
            StartCoroutine(studentDisplay.GetComponent< UIAnimation>().MoveOutFixDistance(MoveInDerection.从左, 0.5f, 500));

            yield return new WaitForSeconds(0.2f);

            NagtiveStudentDisplay.SetThis(studentEvent.Student, true);


            yield return StartCoroutine(NagtiveStudentDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.5f, 500));
            var previousDisplay = studentDisplay;
            studentDisplay = NagtiveStudentDisplay;
            NagtiveStudentDisplay = previousDisplay;
            // Only the filtered flow passes the shown student to ShowStudentSit.
            newBeforeClass.ShowStudentSit(studentEvent.Student);
            string studentName = studentEvent.Student.StudentName;

            int BadThingCount = 0;

            if (studentEvent.LateEvent.GoodTypeOrBadType.Equals(EventType.坏))
            {
                string[] text = { "同学今天迟到了很长时间。", "同学今天拖拖拉拉很晚才到教室。", "同学今天可能是起晚了，迟到了很久。" };

                string lateLine = text[Random.Range(0, text.Length)];

                Content1.text = studentName + lateLine;
                SoundManager.Instance.PlayTapSound();

                yield return StartCoroutine(Content1.GetComponent<UIAnimation>().FadeIn(0.3f));


                BadThingCount++;

            }

            if (studentEvent.HomeWorkEvent.GoodTypeOrBadType.Equals(EventType.坏))
            {
                string temSymbol = studentEvent.GetHomwWorkSymbolStr();
                Debug.Log("Symbol" + temSymbol);
                switch (temSymbol)
                {
                    case "潦草":
                        if (BadThingCount == 0)
                        {
                            Content1.text = "你把作业收上来后发现，" + studentName + "同学的作业写得很潦草。";
                        }
                        if (BadThingCount == 1)
                        {
                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业写得很潦草。";

                        }
                        break;
                    case "没写":
                        if (BadThingCount == 0)
                        {
                            Content1.text = "你把作业收上来后发现，" + studentName + "同学的作业根本没写完，空了一大片。";
                        }
                        if (BadThingCount == 1)
                        {
                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业根本没写完，空了一大片。";

                        }
                        break;
                    case "抄袭":
                        if (BadThingCount == 0)
                        {

                            Content1.text = "你把作业收上来后发现，" + studentName + "同学的作业分明就是抄的人家同学的。";
                        }
                        if (BadThingCount == 1)
                        {

                            Content2.text = "你把作业收上来后发现，" + studentName + "同学的作业分明就是抄的人家同学的。";
                        }

                        break;


                }



                SoundManager.Instance.PlayTapSound();
                // Same choice as the two ifs in ShowStudentEventOnebyOne: count 0 fades Content1,
                // count 1 fades Content2.
                yield return StartCoroutine((BadThingCount == 0 ? Content1 : Content2).GetComponent<UIAnimation>().FadeIn(0.3f));



                BadThingCount++;

            }
           
            Content3.text = "你打算怎么办？";
            SoundManager.Instance.PlayTapSound();


            yield return StartCoroutine(Content3.GetComponent<UIAnimation>().FadeIn(0.3f));

            // As in ShowStudentEventOnebyOne, one bad event leads to 批评 and two to 训斥, each
            // costing 3 actions when chosen.
            if (BadThingCount == 1)
            {
                MiddleBtn.onClick.RemoveAllListeners();
                MiddleBtn.onClick.AddListener(delegate {  ShowNextStudent(); });
                LeftBtn.onClick.RemoveAllListeners();
                LeftBtn.GetComponentInChildren<Text>().text = "批评";
                LeftBtn.onClick.AddListener(delegate { Punishment(); });

                StartCoroutine(LeftBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
                StartCoroutine(RightBtn.GetComponent<UIAnimation>().FadeIn(0.2f));


            }

            if (BadThingCount == 2)
            {
                MiddleBtn.onClick.RemoveAllListeners();
                MiddleBtn.onClick.AddListener(delegate {  ShowNextStudent(); });
                LeftBtn.onClick.RemoveAllListeners();
                LeftBtn.GetComponentInChildren<Text>().text = "训斥";
                LeftBtn.onClick.AddListener(delegate { DeepPunishment(); });
                StartCoroutine(LeftBtn.GetComponent<UIAnimation>().FadeIn(0.2f));
                StartCoroutine(RightBtn.GetComponent<UIAnimation>().FadeIn(0.2f));


            }
        }

    }
}
