/*
 * Runs a one-on-one talk with a student as a chain of coroutines that move forward on button
 * clicks. ChattingStart sets LeftTime to 4, types an intro, waits for the continue button, then
 * gives each ChattingOption a random unused topic whose click calls Chatting. DoChatting records
 * the topic, applies its effect string, lowers LeftTime, and starts either ChattingLoop, which
 * offers fresh topics, or ChattingEnd, which closes the panel. The coroutines share
 * isContinueChatting as a flag: ContinueChat sets it, and each wait loop spins until it is true.
 * ChattingWithStudent instead steps through topics already held in TodayChattingLIst, one click
 * per topic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChattingWithStudentPanel:MonoBehaviour
{
    public UIAnimation ChattingResultBox;
    public Text ChattingTimeLeftText;
    public Text ShowStudentInform;

    public TextManager ChattingResultText;
    public TextManager ChattingRewardText;

    public UIAnimation ContinueChattingBtn;
    public GameObject ShowFindEffectiveTopicPanel;
    public UIAnimation ChattingOptionAnimator;
    public List<ChattingOption> ChattingOptionList;

    public StudentPortrait portrait;
    public Text TopicIsEffectiveOrNot;
    public UIAnimation ChattingIcon;
    public GameObject ChattingContent;

    public Transform KnowlegePos ;
    public Transform HappinessPos ;
    public UIAnimation ShowStudenGainPrefabs;
    /// <summary>
    /// Topics chosen since this panel was created; GetRandomChattingEvents leaves these out, so a
    /// picked topic is not offered again, and ChattingWithStudent uses the count as its number of
    /// rounds.
    /// </summary>
    List<ChattingEvent> TodayChattingLIst = new List<ChattingEvent>();

    public List<Text> StudentEffectiveTopicText;


    public GameObject ShowFindEffectTopicPanel;
    public Text ShowFindEffectTopicText;

    /// <summary>
    /// Rounds left. ChattingStart sets it to 4 and DoChatting lowers it once per chosen topic;
    /// above 0 leads to ChattingLoop, 0 leads to ChattingEnd. ResetChattingBox shows it.
    /// </summary>
    int LeftTime ;
    StudentInfo currentChattingStudent;
    /// <summary>
    /// Set only by ContinueChat. Each wait clears it to false just before spinning, so a click made
    /// earlier (for example during the button fade) does not end the wait.
    /// </summary>
    bool isContinueChatting;

    /// <summary>
    /// LeftTime counts down from the number of recorded topics and is lowered before each
    /// ShowAndDoTalkingResult. Example: with 3 topics it reads 2, 1, 0, so the button says 继续交谈
    /// twice and then 交谈结束. Between rounds the result box scales half out, pauses 2 s, is reset and
    /// scales back in. After the last entry it calls LongTimeActivity with a callback that destroys
    /// this panel and one that shows the closing dialogue. With an empty list the coroutine ends
    /// after the first 1 s wait.
    /// </summary>
    public IEnumerator ChattingWithStudent(StudentInfo studentInfo)
    {
        yield return new WaitForSeconds(1);

        isContinueChatting = false;
        currentChattingStudent = studentInfo;

        LeftTime = TodayChattingLIst.Count;

        foreach (ChattingEvent ChattingEvent in TodayChattingLIst)
        {
            LeftTime--;
            yield return StartCoroutine(ShowAndDoTalkingResult(ChattingEvent));
            // Blocks this coroutine frame by frame until ContinueChat is clicked.
            while (!isContinueChatting)
            {
                yield return null;
            }

            //交谈还没结束，那么继续！
            if (LeftTime > 0)
            {
                yield return StartCoroutine(ChattingResultBox.ScaleHalfOut(0.2f));
                yield return new WaitForSeconds(2);
                ResetChattingBox();
                yield return StartCoroutine(ChattingResultBox.ScaleHalfIn(0.2f));
                continue;
            }
            //交谈真正的结束。交谈结束，对话结束
            UIPanelManager.Instantce.LongTimeActivity(null, () => {
                Destroy(gameObject);
            }, () => {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "谈话结束了，希望和" + currentChattingStudent.StudentName +
                "同学能更加信任我。；" +
                "好了，今天的工作全都结束了，接下来该干点什么呢？", "我",
                () => { UIPanelManager.Instantce.ShowTheRestNormalUI(); });
            });
        }
    }

    /// <summary>
    /// Opens the talk. It sets four rounds, refreshes the tip labels and portrait, slides the
    /// result box up and types the intro. It then waits for the 开始交谈 click and offers topics. The
    /// coroutine ends once the options start sliding in, and play resumes in Chatting when an
    /// option is clicked.
    /// </summary>
    public  IEnumerator ChattingStart(StudentInfo studentInfo)
    {
        LeftTime = 4;
        yield return new WaitForSeconds(1);

        isContinueChatting = false;
        currentChattingStudent = studentInfo;

        ResetChattingBox();
        SetChattingTips();

        portrait.SetStudentPotrait(currentChattingStudent);

        //文字泡泡出现
        SoundManager.Instance.PlaySound("出现声",0.5f);
        yield return StartCoroutine(ChattingResultBox.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));


        yield return StartCoroutine(ChattingResultText.DoText(
        "你和" + currentChattingStudent.StudentName + "同学一起来到办公室，" +
        currentChattingStudent.StudentName + "同学看起来有些小紧张。",
        0.01f,
        currentChattingStudent.StudentName));

        //出现选项框
        ContinueChattingBtn.GetComponentInChildren<Text>().text = "开始交谈";
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        yield return StartCoroutine(ContinueChattingBtn.FadeIn(0.3f));
        // Cleared again after the fade, so clicks made while the button was fading in are ignored.
        isContinueChatting = false;
        while (!isContinueChatting)
        {
            yield return null;
        }
        ContinueChattingBtn.gameObject.SetActive(false);

        yield return StartCoroutine(ChattingResultText.DoText(
        "你打算选择什么交谈话题呢？",
        0.02f,
        currentChattingStudent.StudentName));

        // Each option button takes the topic at its own index, so TopicOptions must hold at least
        // as many entries as ChattingOptionList.
        List<ChattingEvent> TopicOptions = GetRandomChattingEvents();

        int i = 0;
        Debug.Log("TopicOptions" + TopicOptions.Count);
        foreach (var option in ChattingOptionList)
        {
            // topic is a new local on every pass, so each button's lambda captures and passes its
            // own topic to Chatting.
            ChattingEvent topic = TopicOptions[i];
            option.SetChattingOption(topic.chattingEventType.ToString(),
                () => { Chatting(topic); },
                topic.ChattingEffectDescript,
                currentChattingStudent.GetTopicTalkingTime(topic.chattingEventType));

            i++;
        }

        SoundManager.Instance.PlaySound("出现声", 0.5f);
        // Not awaited. Nothing else runs here, and the next step comes from an option click.
        StartCoroutine(ChattingOptionAnimator.MoveInFixDistance(MoveInDerection.从右, 0.2f, 200));
        //等待以然后点击课程
    }

    /// <summary>
    /// Click handler for a topic option: plays the confirm sound and starts DoChatting without
    /// waiting for it.
    /// </summary>
    void Chatting(ChattingEvent chattingEvent)
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoChatting(chattingEvent));
    }

    /// <summary>
    /// Plays out one chosen topic. It counts the topic on the student, asks the student for this
    /// topic type's outcome and fetches the matching content. It shows the talking icon for about 2
    /// s, types the result and then applies the parsed effect. Afterwards it may reveal the topic
    /// as a favourite, then chains to the next round or to the end.
    /// </summary>
    IEnumerator DoChatting(ChattingEvent chattingEvent)
    {
        //选项框消失
        StartCoroutine(ChattingOptionAnimator.FadeOut(0.3f));

        currentChattingStudent.ChattingTopicCount[chattingEvent.chattingEventType]++;
        // Recording it here is what keeps GetRandomChattingEvents from offering this topic again.
        TodayChattingLIst.Add(chattingEvent);

        // EventType.一般 is treated below as an ineffective topic; any other value counts as
        // effective.
        EventType ThisEventType = currentChattingStudent.Get交谈事件好坏(chattingEvent.chattingEventType);

        ChattingEventContent ThisContent = chattingEvent.GetChattingContent(ThisEventType);

        // Text area is hidden while the icon fades in and shows for 2 s, then restored before the
        // result is typed.
        ChattingContent.SetActive(false);
        StartCoroutine(ChattingIcon.FadeIn(0.3f));
        yield return new WaitForSeconds(2);
        yield return StartCoroutine(ChattingIcon.FadeOut(0.3f));

        ChattingContent.SetActive(true);


        //显示交谈结果
        ResetChattingBox();

        yield return StartCoroutine(ChattingResultText.DoText(
        ThisContent.ChattingResult,
        0.02f,
        currentChattingStudent.StudentName));

        if (ThisEventType.Equals(EventType.一般))
        {
            SoundManager.Instance.PlaySound("失败", 0.5f);
            TopicIsEffectiveOrNot.text = "话题无效";
        }
        else
        {
            SoundManager.Instance.PlaySound("同学收获知识", 0.5f);
            TopicIsEffectiveOrNot.text = "话题有效";
        }

        //显示回合效果并生效
        string[] Array = ThisContent.ChattingEffect.Split('：');
        string EffeectName = Array[0];
        switch (EffeectName)
        {
            case "心情":

                //打印效果回馈
                yield return StartCoroutine(ChattingRewardText.DoText(currentChattingStudent.StudentName +
                    "同学心情" + Array[1],
                    0.02f,
                    currentChattingStudent.StudentName));

                //数值产生变化
                currentChattingStudent.GainHappinessAndNoDisplay(int.Parse(Array[1]));

                //增加效果标签
                UIAnimation NewShowGain = Instantiate(ShowStudenGainPrefabs, HappinessPos);
                StartCoroutine(NewShowGain.TextShowStillAni(Array[1], 1.5f, 0.3f));

                break;

            case "知识":
                // Knowledge is scaled by the per-gain factor: 知识：2 with Get单次知识获取() returning 3
                // adds 6 and shows 知识+6.
                int ThisAddKnowlege = int.Parse(Array[1]) * ClassEventManager.Instance.Get单次知识获取();
                yield return StartCoroutine(ChattingRewardText.DoText(currentChattingStudent.StudentName +
                    "同学知识+" + ThisAddKnowlege.ToString(),
                    0.02f,
                    currentChattingStudent.StudentName));

                //数值产生变化
                currentChattingStudent.GainKownlege(ThisAddKnowlege);

                //增加效果标签
                UIAnimation NewGain = Instantiate(ShowStudenGainPrefabs, KnowlegePos);
                StartCoroutine(NewGain.TextShowStillAni(ThisAddKnowlege.ToString(), 1.5f, 0.3f));
                break;

            // Teaching experience goes to the player rather than the student, and no floating
            // label is spawned.
            case "教学经验":
                //打印效果回馈
                yield return StartCoroutine(ChattingRewardText.DoText(
                    "教学经验+" + Array[1],
                    0.02f,
                    currentChattingStudent.StudentName));

                //数值产生变化
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, int.Parse(Array[1]), false);
                break;
        }
        portrait.SetStudentPotrait(currentChattingStudent);
        // Lowered after the effect is applied, so ResetChattingBox in the next round shows the new
        // count.
        LeftTime--;

        // Only a topic listed for this student and not yet found can be revealed, with a 50%
        // chance (Random.value < 0.5), whatever the topic's outcome. Once marked true,
        // SetChattingTips shows it by name.
        if (currentChattingStudent.EffectiveChattingTopicTypeList.ContainsKey(chattingEvent.chattingEventType) &&
            currentChattingStudent.EffectiveChattingTopicTypeList[chattingEvent.chattingEventType] == false &&
            Random.value < 0.5f)
        {
            currentChattingStudent.EffectiveChattingTopicTypeList[chattingEvent.chattingEventType] = true;
            ShowFindEffectiveTopicPanel.SetActive(true);
            ShowFindEffectTopicText.text = "在“" + chattingEvent.chattingEventType.ToString()
                    + "”话题的谈话中，你发现" + currentChattingStudent.StudentName +
                    "同学似乎很喜欢谈这个话题。";
            //重置标签
            SetChattingTips();
        }

        // Both are started, not awaited; the find-topic panel stays open next to them until
        // CloseFindTopicPanel hides it.
        if (LeftTime > 0)
            StartCoroutine(ChattingLoop());
        else
            StartCoroutine(ChattingEnd());
    }

    public void CloseFindTopicPanel()
    {
        ShowFindEffectiveTopicPanel.SetActive(false);
    }

    /// <summary>
    /// Next round: shows 继续交谈, waits for the click, clears the box and offers a new set of unused
    /// topics the same way ChattingStart does. The round resumes in Chatting once an option is
    /// clicked.
    /// </summary>
    IEnumerator ChattingLoop()
    {
        ContinueChattingBtn.GetComponentInChildren<Text>().text = "继续交谈";
        yield return StartCoroutine(ContinueChattingBtn.FadeIn(0.3f));
        isContinueChatting = false;
        while (!isContinueChatting)
        {
            yield return null;
        }
        ResetChattingBox();
        ContinueChattingBtn.gameObject.SetActive(false);

        yield return StartCoroutine(ChattingResultText.DoText(
        "你打算选择什么交谈话题呢？",
        0.02f,
        currentChattingStudent.StudentName));

        List<ChattingEvent> TopicOptions = GetRandomChattingEvents();

        //选项设置
        int i = 0;
        foreach (var option in ChattingOptionList)
        {
            ChattingEvent topic = TopicOptions[i];
            option.SetChattingOption(topic.chattingEventType.ToString(),
                () => { Chatting(topic); },
                topic.ChattingEffectDescript,
                currentChattingStudent.GetTopicTalkingTime(topic.chattingEventType));

            i++;

        }

        //出现选项框
        StartCoroutine(ChattingOptionAnimator.MoveInFixDistance(MoveInDerection.从右, 0.2f, 200));
        //等待以然后点击课程
    }

    /// <summary>
    /// Final click. LongTimeActivity receives a callback that moves the scene to 办公室 and destroys
    /// this panel, and one that shows the closing dialogue and then restores the normal UI.
    /// </summary>
    IEnumerator ChattingEnd()
    {
        ContinueChattingBtn.GetComponentInChildren<Text>().text = "交谈结束";
        yield return StartCoroutine(ContinueChattingBtn.FadeIn(0.3f));
        isContinueChatting = false;
        while (!isContinueChatting)
        {
            yield return null;
        }

        //交谈真正的结束。交谈结束，对话结束
        UIPanelManager.Instantce.LongTimeActivity(null, () => {
            GameSceanManager.Instance.MovePlaceImmidiatly("办公室");
            Destroy(gameObject);
        }, () => {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "谈话结束了，希望" + currentChattingStudent.StudentName +
            "同学能更加信任我。；" +
            "好了，今天的工作全都结束了，接下来该干点什么呢？", "我",
            () => { UIPanelManager.Instantce.ShowTheRestNormalUI(); });
        });
    }

    void DoChattingEffect(string EffectStr)
    {
        ChattingTimeLeftText.text = "剩余交谈次数：" + LeftTime.ToString();

        string[] Array = EffectStr.Split('：');
        string EffeectName = Array[0];
        switch (EffeectName)
        {
            case "心情":
                currentChattingStudent.GainHappinessAndNoDisplay(int.Parse(Array[1]));
                Instantiate(ShowStudenGainPrefabs, HappinessPos);
                StartCoroutine(ShowStudenGainPrefabs.TextShowStillAni(Array[1], 1.0f, 0.3f));
                StartCoroutine(ChattingResultText.DoText(currentChattingStudent.StudentName +
                    "同学心情" + Array[1],
                    0.02f,
                    currentChattingStudent.StudentName));
                break;

            case "知识":
                int ThisAddKnowlege = int.Parse(Array[1]) * ClassEventManager.Instance.Get单次知识获取();
                currentChattingStudent.GainKownlege(ThisAddKnowlege);
                Instantiate(ShowStudenGainPrefabs, KnowlegePos);
                StartCoroutine(ShowStudenGainPrefabs.TextShowStillAni("+" + ThisAddKnowlege.ToString(), 1.0f, 0.3f));
                StartCoroutine(ChattingResultText.DoText(currentChattingStudent.StudentName +
                    "同学知识" + "+" + ThisAddKnowlege.ToString(),
                    0.02f,
                    currentChattingStudent.StudentName));
                break;

            case "教学经验":
                StartCoroutine(ChattingRewardText.DoText("教学经验" + "+" + Array[1],
                    0.02f,
                    currentChattingStudent.StudentName));

                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, int.Parse(Array[1]), false);
                break;
        }
    }

    /// <summary>
    /// Builds the pool as ClassEventManager.Instance.ChattingEventList minus the topics in
    /// TodayChattingLIst. It calls RandomOutFromList with the button count and the pool size, and
    /// uses each returned value as an index into that pool.
    /// </summary>
    List<ChattingEvent> GetRandomChattingEvents()
    {
        List<ChattingEvent> CanSelectEvent = new List<ChattingEvent>();
        foreach (var ChattingEvent in ClassEventManager.Instance.ChattingEventList)
        {
            if (!TodayChattingLIst.Contains(ChattingEvent))
            {
                CanSelectEvent.Add(ChattingEvent);
            }
        }

        List<int> RandomOutEvents = MyTool.RandomTool.RandomOutFromList(ChattingOptionList.Count, CanSelectEvent.Count);

        //添加

        List<ChattingEvent> Options = new List<ChattingEvent>();
        foreach (var RandomIndex in RandomOutEvents)
        {
            Debug.Log("GetRandomChattingEventsRuning");
            Options.Add(CanSelectEvent[RandomIndex]);
        }

        return Options;
    }

    /// <summary>
    /// Hides every tip label, then shows one label per entry in the student's
    /// EffectiveChattingTopicTypeList: the topic name once found, otherwise （未发现）. Keys[i] and
    /// values[i] are read as one entry, so this relies on Keys and Values listing entries in the
    /// same order. There must be at least as many labels as entries.
    /// </summary>
    void SetChattingTips()
    {
        ShowStudentInform.text = "以往的交谈中发现的更容易对" + currentChattingStudent.StudentName + "同学有效的话题如下：";
        foreach (var item in StudentEffectiveTopicText)
        {
            item.gameObject.SetActive(false);
        }
        List<ChattingEventType> Keys = new List<ChattingEventType>(currentChattingStudent.EffectiveChattingTopicTypeList.Keys);
        List<bool> values = new List<bool>(currentChattingStudent.EffectiveChattingTopicTypeList.Values);

        for (int i = 0; i < values.Count; i++)
        {
            StudentEffectiveTopicText[i].gameObject.SetActive(true);
            if (values[i])
            {
                StudentEffectiveTopicText[i].text = Keys[i].ToString();
            }
            else
            {
                StudentEffectiveTopicText[i].text = "（未发现）";
            }
        }
    }

    /// <summary>
    /// Clears per-round UI before new text is typed: refreshes the remaining-count label from
    /// LeftTime, empties both text managers, hides the continue button and blanks the
    /// effective/ineffective verdict.
    /// </summary>
    private void ResetChattingBox()
    {
        ChattingTimeLeftText.text = "剩余交谈次数：" + LeftTime.ToString();
        ChattingResultText.ClearAllText();
        ChattingRewardText.ClearAllText();
        ContinueChattingBtn.gameObject.SetActive(false);
        TopicIsEffectiveOrNot.text = "";
    }

    /// <summary>
    /// Used by ChattingWithStudent. It resets the box and fades in the continue button, labelled
    /// 继续交谈 while LeftTime is above 0 and 交谈结束 at 0. It returns when the fade ends; the caller does
    /// the waiting.
    /// </summary>
    public IEnumerator ShowAndDoTalkingResult(ChattingEvent chattingEvent)
    {
        //当前回合---文字重置
        ResetChattingBox();
        isContinueChatting = false;


        //出现按钮----决定下一个回合
        ContinueChattingBtn.gameObject.SetActive(false);
        if (LeftTime > 0)
        {
            ContinueChattingBtn.GetComponentInChildren<Text>().text = "继续交谈";
        }
        else
        {
            ContinueChattingBtn.GetComponentInChildren<Text>().text = "交谈结束";
        }
        yield return StartCoroutine(ContinueChattingBtn.FadeIn(0.3f));
    }

    /// <summary>
    /// Button handler that releases whichever wait loop is spinning on isContinueChatting.
    /// </summary>
    public void ContinueChat()
    {
        SoundManager.Instance.PlayComfirmSound();
        isContinueChatting = true;
    }
}
