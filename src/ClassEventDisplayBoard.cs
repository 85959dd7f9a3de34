/*
 * Drives one day's class as typed-out text on a board. A start step rolls random weather and then
 * either asks how many lessons to hold or announces a quiz. ClassContinue then walks
 * ClassEventManager.TodayClassProcess one entry per lesson, showing its text and option buttons.
 * Most steps type a string letter by letter, wait for a click seen by Update, then call the next
 * step. After TodayCourseNum lessons the player chooses homework, or farewell options on the day
 * before the exam. ClassOver then leads to the result panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ClassEventDisplayBoard : MonoBehaviour
{
    /// <summary>
    /// Update sets this on any frame the left button is held. Each wait loop clears it after its
    /// text has finished typing, so only a click made after that point advances the flow.
    /// </summary>
    private bool IsClickScreen = false;
    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            IsClickScreen = true;
        }
    }
    public GameObject InClassItem;
    public ClassOverPanel classOverPanel;
    public List<StudentSit> SitList;
    [HideInInspector]
    public List<StudentSit> NoEmptySit;
    /// <summary>
    /// This parameterless variant always goes to the lesson-count choice, the same as the 复习 case
    /// below.
    /// </summary>
    public void SetClassEventDisplay()
    {
        EventTypeText.text = "课堂准备";
        EventCountText.text = "";
        StartCoroutine(DoSeletCourseNum());
    }
    #region// (根据SelectCourseType)课前准备方式 决定课堂准备
    /// <summary>
    /// For any SelectCourseType other than 复习 or 小测验, only the header texts are set and nothing
    /// starts, so the board stays waiting.
    /// </summary>
    public void SetClassEventDisplay(SelectCourseType selectCourseType)
    {
        EventTypeText.text = "课堂准备";
        EventCountText.text = "";
        switch (selectCourseType)
        {
            case SelectCourseType.复习:
                StartCoroutine(DoSeletCourseNum());
                break;
            case SelectCourseType.小测验:
                StartCoroutine(DoLittleTest());
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Random.Range(0, 4) has an exclusive upper bound, so each of the four weather strings is
    /// equally likely. The mood change starts only after the sentence has finished typing and is
    /// not awaited. The lesson-count panel then slides up, and the second panel is used once the
    /// player's 开启功能记录 contains 八节课.
    /// </summary>
    IEnumerator DoSeletCourseNum()
    {
        string[] weatherString = new string[] { "晴天", "阴天", "雨天", "正常天气" };
        string str = weatherString[UnityEngine.Random.Range(0, weatherString.Length)];

        switch (str)
        {
            case "晴天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气很不错，清晨的阳光洒在教室里，令人格外舒服。同学们心情+2。" + "\n" +
                       "你今天打算上几堂课？"));
                StartCoroutine(ClassEventManager.Instance.获得心情(2));
                break;
            case "阴天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气灰蒙蒙，一点阳光都没有。同学们心情-1。" + "\n" +
                        "你今天打算上几堂课？"));
                StartCoroutine(ClassEventManager.Instance.获得心情(-1));
                break;
            case "正常天气":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气还行，不好也不坏。" + "\n" +
                        "你今天打算上几堂课？"));
                break;
            case "雨天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气似乎不太好，有点沉闷，好像随时就要下雨。搞得大家都没精打采的。同学们心情-2。" + "\n" +
                        "你今天打算上几堂课？"));
                StartCoroutine(ClassEventManager.Instance.获得心情(-2));

                break;
            default:
                break;
        }

        SoundManager.Instance.PlaySound("出现声", 0.5f);
        if (!Player.Instance.buffValue.开启功能记录.Contains("八节课"))
            StartCoroutine(CourseNumOptions.MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
        else
            StartCoroutine(CourseNumOptions2.MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
    }

    /// <summary>
    /// The quiz path fixes TodayCourseNum at 5 before anything is typed. It uses milder mood
    /// changes than the review path (+1, -1, -1) and shows the begin-exam button instead of the
    /// lesson-count choice.
    /// </summary>
    IEnumerator DoLittleTest()
    {
       //今天测试五节课
        TodayCourseNum = 5;
        string[] weatherString = new string[] { "晴天", "阴天", "雨天", "正常天气" };
        string str = weatherString[UnityEngine.Random.Range(0, weatherString.Length)];
        switch (str)
        {
            case "晴天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气很不错，清晨的阳光洒在教室里，令人格外舒服。同学们心情+1。"));
                StartCoroutine(ClassEventManager.Instance.获得心情(1));
                break;
            case "阴天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气灰蒙蒙，一点阳光都没有。同学们心情-1。" ));
                StartCoroutine(ClassEventManager.Instance.获得心情(-1));
                break;
            case "正常天气":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气还行，不好也不坏。"));
                break;
            case "雨天":
                yield return StartCoroutine(DoClassEventStr("课堂开始了，今天天气似乎不太好，有点沉闷，好像随时就要下雨。搞得大家都没精打采的。同学们心情-1。"));
                StartCoroutine(ClassEventManager.Instance.获得心情(-1));
                break;
            default:
                break;
        }
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        StartCoroutine(BegginExamOption.MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
    }

    /// <summary>
    /// The three lesson-count handlers each set TodayCourseNum, charge action points, hide both
    /// count panels and continue to SlecteCourseContinue. The cost is the base plus the base times
    /// 上课体力消耗减少, truncated to int. For example, base 45 with 0.2 gives 45 + 9 = 54, and a negative
    /// value lowers the cost. The flow proceeds whatever TryConsumAction returns.
    /// </summary>
    public void DetermineTodayCourseNum4()
    {
        //今天四节课的情况
        TodayCourseNum = 4;
        int MinustAmount = 45;
        MinustAmount += (int)(Player.Instance.buffValue.上课体力消耗减少 * MinustAmount);
        Player.Instance.TryConsumAction(MinustAmount);
        CourseNumOptions.gameObject.SetActive(false);
        CourseNumOptions2.gameObject.SetActive(false);
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(SlecteCourseContinue());
    }
    /// <summary>
    /// Sets five lessons at a base cost of 55.
    /// </summary>
    public void DetermineTodayCourseNum6()
    {
        //今天五节课的情况
        TodayCourseNum = 5;
        int MinustAmount = 55;
        MinustAmount += (int)(Player.Instance.buffValue.上课体力消耗减少 * MinustAmount);
        Player.Instance.TryConsumAction(MinustAmount);
        CourseNumOptions.gameObject.SetActive(false);
        CourseNumOptions2.gameObject.SetActive(false);
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(SlecteCourseContinue());
    }

    /// <summary>
    /// Sets six lessons at a base cost of 65. With a value of 0.1, (int)6.5 = 6, giving 71.
    /// </summary>
    public void DetermineTodayCourseNum8()
    {
        //今天六节课的情况
        TodayCourseNum = 6;
        int MinusAmount = 65;
        MinusAmount += (int)(Player.Instance.buffValue.上课体力消耗减少 * MinusAmount);
        Player.Instance.TryConsumAction(MinusAmount);

        CourseNumOptions.gameObject.SetActive(false);
        CourseNumOptions2.gameObject.SetActive(false);
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(SlecteCourseContinue());
    }

    //开始考试
    public void ConfirmLittleExamContinue()
    {
        BegginExamOption.gameObject.SetActive(false);
        StartCoroutine(LittleExamContinue());
    }
    /// <summary>
    /// The mood penalty follows TodayReviewInfo.CourseNo: 1, 2 or 3 give -2, -4 or -6. Any other
    /// value leaves str empty, so nothing is typed and the flow goes straight to the continue
    /// prompt.
    /// </summary>
    IEnumerator LittleExamContinue()
    {
        string str = "";

        if (ClassEventManager.Instance.TodayReviewInfo.CourseNo == 1)
        {
            str = "你告诉同学们今天测验一份试题，同学们听到测验的消息心里一咯噔。心情-2。";
            StartCoroutine(ClassEventManager.Instance.获得心情(-2));
        }
        if (ClassEventManager.Instance.TodayReviewInfo.CourseNo == 2)
        {
            str = "你告诉同学们今天测验两份试题，同学们感到了非常有压力。心情-4。";
            StartCoroutine(ClassEventManager.Instance.获得心情(-4));
        }
        if (ClassEventManager.Instance.TodayReviewInfo.CourseNo == 3)
        {
            str = "你告诉同学们今天测验三份试题，同学们发出了绝望的哀嚎。心情-6。";
            StartCoroutine(ClassEventManager.Instance.获得心情(-6));
        }
        yield return StartCoroutine(DoClassEventStr(str));
        // The continue prompt fades in only after the typing ends, and the flag is cleared after
        // that, so clicks made while the text was still appearing are discarded.
        yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClickContinue.gameObject.SetActive(false);
        // With at least six 爆米花 in the inventory, the popcorn offer takes over and GivePop or
        // DontGive later call ClassContinue. With fewer than six, or none, the first lesson starts
        // at once.
        if (InventoryManager.Instance.ContainInventory("爆米花"))
        {
            if (InventoryManager.Instance.GetInventory("爆米花").Amout >= 6)
            {
                StartCoroutine(GivePopcornEvent());
                yield break;
            }
            else
            {
                ClassContinue();
            }
        }
        else
        {
            ClassContinue();
        }
    }

    /// <summary>
    /// Teaching progress is added only for courses other than 小测验课 and 复习课. The amount is the
    /// lesson count times Get单次进度获取: for example, five lessons at 3 each add 15 to
    /// CurrentCourse.TeachProcess. In that branch the message is rebuilt to show the same product
    /// it adds.
    /// </summary>
    IEnumerator SlecteCourseContinue()
    {
        string str = "";
        if (TodayCourseNum == 4)
        {
            str = "你决定今天上四堂课，课程很少，同学们并没有很大压力。";
            if (!ClassEventManager.Instance.thisClassType.Equals(CourseType.小测验课) && !ClassEventManager.Instance.thisClassType.Equals(CourseType.复习课))
            {
                str = "你决定今天上四堂课，课程很少，同学们并没有很大压力。" +"教学进度+"+(4*ClassEventManager.Instance.Get单次进度获取()).ToString();
                ClassEventManager.Instance.CurrentCourse.TeachProcess += 4 * ClassEventManager.Instance.Get单次进度获取();
            }
        }
        if (TodayCourseNum == 5)
        {
            str = "你决定今天上五堂课，课程不多不少，同学们感到了一些压力。心情-2。";
            StartCoroutine(ClassEventManager.Instance.获得心情(-2));
            if (!ClassEventManager.Instance.thisClassType.Equals(CourseType.小测验课) && !ClassEventManager.Instance.thisClassType.Equals(CourseType.复习课))
            {
                str = "你决定今天上五堂课，课程不多不少，同学们感到了一些压力。心情-2。" + "教学进度+" + (5 * ClassEventManager.Instance.Get单次进度获取()).ToString();
                ClassEventManager.Instance.CurrentCourse.TeachProcess += 5 * ClassEventManager.Instance.Get单次进度获取();
            }
        }
        if (TodayCourseNum == 6)
        {
            str = "你决定今天上六堂课，课程比较繁重，同学们瞬间感觉今天亚历山大。心情-5。";
            StartCoroutine(ClassEventManager.Instance.获得心情(-5));

            if (!ClassEventManager.Instance.thisClassType.Equals(CourseType.小测验课) && !ClassEventManager.Instance.thisClassType.Equals(CourseType.复习课))
            {
                str = "你决定今天上六堂课，课程比较繁重，同学们瞬间感觉今天亚历山大。心情-5。" + "教学进度+" + (6 * ClassEventManager.Instance.Get单次进度获取()).ToString();
                ClassEventManager.Instance.CurrentCourse.TeachProcess += 6 * ClassEventManager.Instance.Get单次进度获取();
            }
        }
        yield return StartCoroutine(DoClassEventStr(str));
        // Refreshes after the progress was added above, so the display includes it.
        processDisplay.UpdateDisplay();
        yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClickContinue.gameObject.SetActive(false);
        if (InventoryManager.Instance.ContainInventory("爆米花"))
        {
            if (InventoryManager.Instance.GetInventory("爆米花").Amout >= 6)
            {
                StartCoroutine(GivePopcornEvent());
                yield break;
            }
            else
            {
                ClassContinue();
            }
        }
        else
        {
            ClassContinue();
        }
    }

    /// <summary>
    /// Only types the offer and shows the choice. The GivePop and DontGive button handlers carry
    /// the flow on.
    /// </summary>
    IEnumerator GivePopcornEvent()
    {
        yield return StartCoroutine(DoClassEventStr("你手上有好多之前制作的爆米花，孩子们很少有机会吃到这些零食，是否把给同学分发爆米花？（需要消耗6份爆米花）"));
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        StartCoroutine(DoGivePopOption.MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
    }
    public void GivePop()
    {
        StartCoroutine(DoGivePop());
    }
    /// <summary>
    /// The six 爆米花 are removed and 知识临时Buff is set to 2 only after the message has been typed.
    /// classRemainder is then rebuilt.
    /// </summary>
    IEnumerator DoGivePop()
    {
        DoGivePopOption.gameObject.SetActive(false);
        yield return StartCoroutine(DoClassEventStr("你把手上自己做的爆米花发给了同学们，大家感觉到了你对他们的用心。" +
            "今日的课堂属性获得了提高。知识获取量+2。"));
        InventoryManager.Instance.LoseGood("爆米花",6);
        ClassEventManager.Instance.知识临时Buff = 2;
        classRemainder.SetClassRemainder();
        yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClickContinue.gameObject.SetActive(false);
        //要等点击继续在选择继续
        ClassContinue();
    }
    public void DontGive()
    {
        StartCoroutine(DoDontGive());
    }
    IEnumerator DoDontGive()
    {
        DoGivePopOption.gameObject.SetActive(false);
        yield return StartCoroutine(DoClassEventStr("你不打算把爆米花分发给同学们，还是自己留着好了。。"));
        yield return StartCoroutine(ClickContinue.FadeIn(0.3f));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClickContinue.gameObject.SetActive(false);
        //要等点击继续在选择继续

        ClassContinue();
    }


    /// <summary>
    /// Passes the current event's description through ClassSentenceConvert with CurrentProcess and
    /// types the result. Only then does it bind the options and slide in every option display.
    /// </summary>
    IEnumerator DoSetClassEventDisplay()
    {
        string fixStr = ClassEventManager.Instance.ClassSentenceConvert(CurrentProcess.Event.ClassDescript, CurrentProcess);
        yield return StartCoroutine(
            DoClassEventStr(
                fixStr)
            );
        SetOptionList(CurrentProcess.Event.OptionsList);
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(true);
            StartCoroutine(op.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
        }
    }
    /// <summary>
    /// A typewriter effect that shows prefixes of length 1 to Length with TapLetterInterval between
    /// them. A 20-character line takes 20 intervals, and an empty string finishes at once.
    /// </summary>
    IEnumerator DoClassEventStr(string str)
    {
        for (int i = 1; i <= str.Length; i++)
        {
            ClassEventDescript.text = str.Substring(0, i);
            yield return new WaitForSeconds(TapLetterInterval);
        }
    }
    /// <summary>
    /// With even odds, the displays are filled either from last to first or from first to last, so
    /// the options' order on screen varies. A running index from 0 picks each option. OptionList
    /// needs at least as many entries as OptionDisplaysList, because the entry is read before the
    /// bound check.
    /// </summary>
    void SetOptionList(List<Options> OptionList)
    {
        SoundManager.Instance.PlaySound("出现声",0.5f);
        Debug.Log(OptionList.Count + " ;" + OptionDisplaysList.Count);
        if (UnityEngine.Random.value > 0.5f)
        {
            int optionIndex = 0;
            for (int index = OptionDisplaysList.Count - 1; index >= 0; index--)
            {
                Options options = OptionList[optionIndex];
                // The lambda captures this iteration's Options instance, so each button passes its
                // own option to SetSelectOptionDisplay.
                OptionDisplaysList[index].SetOption(options, () => { SetSelectOptionDisplay(options); });
                if (optionIndex < OptionList.Count)
                    optionIndex++;

            }
        }
        else
        {
            int optionIndex = 0;
            for (int index = 0; index < OptionDisplaysList.Count; index++)
            {
                Options options = OptionList[optionIndex];
                OptionDisplaysList[index].SetOption(options, () => { SetSelectOptionDisplay(options); });
                if (optionIndex < OptionList.Count)
                    optionIndex++;
            }
        }
    }

    /// <summary>
    /// If TryConsumAction fails for the option's AtionConsum, nothing happens and the options stay
    /// up for another pick.
    /// </summary>
    public void SetSelectOptionDisplay(Options options)
    {
        if (!Player.Instance.TryConsumAction(options.AtionConsum))
            return;
        StartCoroutine(DoSetSelectOptionDisplay(options));
    }
    /// <summary>
    /// All options are hidden before DoEffect runs, so one choice applies once. The effect is
    /// applied before its result text is typed and before the progress display refreshes.
    /// </summary>
    IEnumerator DoSetSelectOptionDisplay(Options options)
    {
        SoundManager.Instance.PlayComfirmSound();
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(false);
        }
        ClassEventManager.Instance.DoEffect(options, CurrentProcess);

        yield return StartCoroutine(DoClassEventStr(
            ClassEventManager.Instance.OptionSentenceConvert(options.result,options,CurrentProcess)
            ));

        processDisplay.UpdateDisplay();
        // No continue prompt fades in here; any click after the text ends moves on.
        IsClickScreen = false;
        while(!IsClickScreen)
        {
            yield return null;
        }
        //要等点击继续在选择继续
        ClassContinue();
    }

    #endregion

    public List<OptionDisplay> OptionDisplaysList;
    #region//布置作业阶段
    public UIAnimation CourseNumOptions;
    public UIAnimation CourseNumOptions2;
    public UIAnimation BegginExamOption;
    public UIAnimation DoGivePopOption;
    public ClassWindow classWindow;
    #region// 初始化课程
    /// <summary>
    /// Resets the seating and the lesson counter. It must run before the first ClassContinue, so
    /// that index 0 reads the first process.
    /// </summary>
    public void SetClassBegginInfo()
    {
        gameObject.SetActive(true);
        ClearSitStudent();
        SitStudentImmidiatly();//初始化课堂名字
        classEventIndex = 0;
    }
    //点击开始上课
    int classEventIndex;//当前课程数
    public TeachProcessDisplay processDisplay;

    public SingleProcess CurrentProcess;

    public float TapLetterInterval;//打字时间间隔
    /// <summary>
    /// Set by the lesson-count handlers or the quiz path. ClassContinue compares classEventIndex
    /// against it.
    /// </summary>
    public int TodayCourseNum;
    public ClassCatogery TodayReviewCourseCatogety;
    public ClassRemainder classRemainder;

    public Text EventTypeText, EventCountText;//显示事件类型 显示课堂次数
    public UIAnimation ClickContinue;

    public Text ClassEventDescript;

    #endregion
    /// <summary>
    /// Called after every step. While classEventIndex is below TodayCourseNum, it loads AllProcess
    /// at that index, publishes it on ClassEventManager, shows it and increments the counter. For
    /// example, with 4 lessons, indices 0 to 3 run and the fifth call ends the lessons. AllProcess
    /// must hold at least TodayCourseNum entries.
    /// </summary>
    public void ClassContinue()
    {
        //显示上课的Event；选择内容有课堂复习（必然），和一个随机事件
        //然后Event完了，就下面的选择了
       
        EventTypeText.text = "课堂事件";
        EventCountText.text = "(" + (classEventIndex+1).ToString() + "/" + TodayCourseNum.ToString() + ")";
        
        if (classEventIndex < TodayCourseNum)
        {
            //显示课时，课时数
            //打印课堂复习的 描述
            //弹出配置的选项
            CurrentProcess = ClassEventManager.Instance.TodayClassProcess.AllProcess[classEventIndex];
            //当前程序
            ClassEventManager.Instance.CurrentProcess = CurrentProcess;
            StartCoroutine(DoSetClassEventDisplay());
            classEventIndex++;
        }
        else
        {
            // On the day whose TimeProcess is 中考前一天, farewell options replace the homework choice.
            if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考前一天))
            {
                StartCoroutine(DoFinalClass());
                return;
            }
            StartCoroutine(DoArrangeHomeWork());
        }
    }
    //上课结束
    public void ClassOver()
    {
        // Rings the bell and shows classWindow. Its button is rewired on each call and leads to
        // the result screen.
        SoundManager.Instance.PlaySound("上课铃",0.5f);
        classWindow.gameObject.SetActive(true);
        classWindow.Btn.onClick.RemoveAllListeners();
        classWindow.Btn.onClick.AddListener(() =>
        {
            ShowClassResult();
        });
    }

    /// <summary>
    /// Binds labels and actions to the first two option displays only, yet activates and slides in
    /// every display in the list.
    /// </summary>
    IEnumerator DoArrangeHomeWork()
    {
        EventTypeText.text = "课堂结束";
        EventCountText.text = "";
        yield return StartCoroutine(DoClassEventStr("下课时间快到啦，今天你打算布置多少作业？"));
        OptionDisplaysList[0].SetOption("布置正常的量", () =>{
            StartCoroutine(ArranegeHomeworkCOntinue(CurrentDayHomeWork.一般多作业));
        });
        OptionDisplaysList[1].SetOption("布置很多作业", () => {
            StartCoroutine(ArranegeHomeworkCOntinue(CurrentDayHomeWork.很多作业));
        });
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(true);
            StartCoroutine(op.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
        }
    }
    /// <summary>
    /// Same layout as the homework step, but neither choice sets currentDayHomeWork.
    /// </summary>
    IEnumerator DoFinalClass()
    {
        EventTypeText.text = "课堂结束";
        EventCountText.text = "";
        yield return StartCoroutine(DoClassEventStr("下课时间快到了，明天就是中考日了，你今天不打算布置作业，希望同学们晚上能够好好休息。"));
        OptionDisplaysList[0].SetOption("祝他们考试顺利", () => {
            StartCoroutine(Congradute());
        });
        OptionDisplaysList[1].SetOption("给大家唱首《蓝莲花》", () => {
            StartCoroutine(SingASong());
        });
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(true);
            StartCoroutine(op.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下, 0.15f, 200));
        }
    }

    /// <summary>
    /// Gives +20 mood, then waits for a click and ends class; Congradute below does the same with
    /// +10.
    /// </summary>
    IEnumerator SingASong()
    {
        string str = "";
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(false);
        }
        str = "“没有什么可以阻挡~你对自由的向往~”课堂上响彻着你的歌声，同学们安静地听着，眼泪不禁往下掉。" +
            "心情+20。";
        StartCoroutine(ClassEventManager.Instance.获得心情(20));
        yield return StartCoroutine(DoClassEventStr(str));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClassOver();
    }

    IEnumerator Congradute()
    {
        string str = "";
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(false);
        }
        str = "你祝福大家考试顺利，同学们明白将要离开这个度过了几年时光的教室，心里感慨万千。" +
            "心情+10。";
        StartCoroutine(ClassEventManager.Instance.获得心情(10));
        yield return StartCoroutine(DoClassEventStr(str));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClassOver();
    }
    /// <summary>
    /// Stores the choice on ClassEventManager.currentDayHomeWork before anything is shown. Only
    /// 很多作业 costs mood (-3).
    /// </summary>
    IEnumerator ArranegeHomeworkCOntinue(CurrentDayHomeWork currentDayHomeWork)
    {
        string str = "";
        ClassEventManager.Instance.currentDayHomeWork = currentDayHomeWork;
        foreach (var op in OptionDisplaysList)
        {
            op.gameObject.SetActive(false);
        }
        switch (currentDayHomeWork)
        {
            case CurrentDayHomeWork.一般多作业:
                str = "你布置了正常的量的作业，大家也不好说啥，只能默默记下来。";
                break;
            case CurrentDayHomeWork.很多作业:
                str = "你给同学们布置了好多作业，同学们欲哭无泪，只能乖乖记下了作业。" +
                    "同学们晚上做作业将收获更多知识。" +
                    "心情-3。";
                StartCoroutine(ClassEventManager.Instance.获得心情(-3));
                break;
            default:
                break;
        }
      yield return   StartCoroutine(DoClassEventStr(str));
        IsClickScreen = false;
        while (!IsClickScreen)
        {
            yield return null;
        }
        ClassOver();
        yield break;
    }
    #region//展示课堂上课结果
    void ShowClassResult()
    {
        
        StartCoroutine(DoShowClassResult());
    }
    /// <summary>
    /// Waits for the black cover to finish before swapping panels, so the swap happens behind it.
    /// The class-over panel setup is started but not awaited before fading back out.
    /// </summary>
    IEnumerator DoShowClassResult()
    {
        yield return StartCoroutine(
        GameManager.Instance.BlackCover.ShowNomalBlackCover(0.3f));
        InClassItem.gameObject.SetActive(false);
        classOverPanel.gameObject.SetActive(true);
        classWindow.gameObject.SetActive(false);
        StartCoroutine(classOverPanel.SetClassOverPanel());

        yield return StartCoroutine(GameManager.Instance.BlackCover.uIAnimation.FadeOut(0.3f));


    }
    #endregion
    #endregion

    #region//一些帮助上课的方法

    #region//关于学生坐的个位置

    /// <summary>
    /// Empties every seat and both occupied-seat lists, this board's and ClassEventManager's, which
    /// SitStudentImmidiatly then refills together.
    /// </summary>
    public void ClearSitStudent()
    {
        foreach (var sit in SitList)
        {
            sit.ClearStudent();
        }
        NoEmptySit.Clear();
        ClassEventManager.Instance.NoEmptySit.Clear();
    }
    /// <summary>
    /// Seats students in StudentList order into SitList by position and adds each seat to both
    /// lists. SitList needs at least as many seats as there are students.
    /// </summary>
    public void SitStudentImmidiatly()
    {
        int index = 0;
        foreach (var student in GameManager.Instance.StudentList)
        {
            SitList[index].SitStudentImmidiatly(student);
            ClassEventManager.Instance.NoEmptySit.Add(SitList[index]);
            NoEmptySit.Add(SitList[index]);
            index++;
        }
    }


    #endregion
    #endregion
}
public class TestStudentValue
{
    public StudentInfo student;
    public KnowlegeType knowlegeType;
    public float StudentKnowlegeGain;
    public float StudentHappinessGain;
    public float StudentFavoriteGain;
    /// <summary>
    /// The last parameter, StudentFavorite, is stored as StudentFavoriteGain.
    /// </summary>
    public TestStudentValue(StudentInfo student, KnowlegeType knowlegeType, float StudentKnowlegeGain, float StudentHappinessGain,float StudentFavorite)
    {
        this.knowlegeType = knowlegeType;
        this.student = student;
        this.StudentKnowlegeGain = StudentKnowlegeGain;
        this.StudentHappinessGain = StudentHappinessGain;
        this.StudentFavoriteGain = StudentFavorite;
    }
}
public class Question
{
    public QuestionType questionType;
    public string Content;
    public string WrongAnscer;
    public string TrueAnscer;
    public string TrueResponse;
    public string WrongResponse;
    public Question(QuestionType questionType, string Content, string WrongAnscer, string TrueAnscer,string TrueResponse,string WrongResponse)
    {
        this.questionType = questionType;
        this.Content = Content;
        this.WrongAnscer = WrongAnscer;
        this.TrueAnscer = TrueAnscer;
        this.TrueResponse = TrueResponse;
        this.WrongResponse = WrongResponse;
    }
}
public class ClassTarget
{
    public string ClassTargetName;
    public ClassCatogery targetType;
    public string Writer;
    public List<Question> QuestionList;
    public ClassTarget(string ClassTargetName, ClassCatogery classTarget, List<Question> questionsList,string writer)
    {
        this.Writer = writer;
        this.ClassTargetName = ClassTargetName;
        this.targetType = classTarget;
        this.QuestionList = questionsList;
    }
}
/// <summary>
/// AtionConsum is the action cost that SetSelectOptionDisplay checks. result is the text typed
/// after the choice, once passed through OptionSentenceConvert.
/// </summary>
public class Options
{
    public string OptionName;
    public string OptionDescript;
    public int AtionConsum;
    public string OptionEffect;
    public string result;
    public Options(string OptionName, string OptionDescript, string OptionEffct,int ActionConsum,string result)
    {
        this.OptionName = OptionName;
        this.OptionDescript = OptionDescript;
        this.AtionConsum = ActionConsum;
        this.OptionEffect = OptionEffct;
        this.result = result;
    }
}
public class SingleClassEvent
{
    public ClassCatogery classCatogery;
    public ClassEventType ClassEventType;
    public RandomEventType RandomEventType;
    public string EventName;
    public string ClassDescript;

    public List<Options> OptionsList;

    public SingleClassEvent(
        ClassCatogery classCatogery, ClassEventType classEventType, RandomEventType randomEventType,
        string eventName, string ClassDescript, List<Options> optionsList)
    {
        this.classCatogery = classCatogery;
        this.ClassEventType = classEventType;
        this.RandomEventType = randomEventType;
        this.EventName = eventName;
        this.ClassDescript = ClassDescript;
        this.OptionsList = optionsList;
    }
}
/// <summary>
/// Pairs an event with a student name. The name 无 is replaced at construction by a random student's
/// name from GameManager.StudentList, so that pick stays fixed for the process.
/// </summary>
public class SingleProcess
{
    public SingleClassEvent Event;
    public string StudentName;
    public SingleProcess(SingleClassEvent singleClassEvent,string Student)
    {
        if (Student == "无")
            StudentName = GameManager.Instance.StudentList[UnityEngine.Random.Range(0, GameManager.Instance.StudentList.Count)].StudentName;
        else
            StudentName = Student;
        
        Event = singleClassEvent;
    }
}

#region//古诗词定义
public class AncientPoems
{
    public string PoemsName;
    public string Writer;
    public string 问题;
    public string WrongAnscer;
    public string TrueAnscer;
    public AncientPoems(string poemName, string writer, string 问题, string WrongAnscer, string TrueAncser)
    {
        this.PoemsName = poemName;
        this.Writer = writer;
        this.问题 = 问题;
        this.WrongAnscer = WrongAnscer;
        this.TrueAnscer = TrueAncser;
    }
}
#endregion
