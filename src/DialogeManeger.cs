/*
 * Runs the game's dialogue flow and its letter system from one scene-wide singleton. Each dialogue
 * request passes a busy flag. A coroutine then plays the text in the dialogue box, shows any
 * queued event displays, and finally runs a callback or shows centre options. Reward strings
 * pushed beforehand can be appended as one extra page. Letters are parsed from an XML setting into
 * writers whose letters nest replies and options recursively; LoadLetter must run before the
 * sending methods, which push onto a per-day stack. WrodConvert replaces bracketed tags in
 * dialogue text and is called by the dialogue box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Linq;
using System.Text;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Timers;
public class DialogeManeger : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged, so every caller
    /// reaches that first manager.
    /// </summary>
    public static DialogeManeger Instance;
    public DialougeBox dialougeBox;
    public RewardAndEventBox rewardAndEventBox;
    public WorldOptionsBox WorldOptionBox;
    public CernterOption cernterOption;
    /// <summary>
    /// Busy flag: the Show methods ignore requests while it is true, and the display coroutines
    /// clear it when they reach their end.
    /// </summary>
    public bool isWorking = false;
    public Character CurrentChattingCha;
    /// <summary>
    /// Reward texts queued by RewardStackAdd; drained only when a reward-showing dialogue appends
    /// them to its text.
    /// </summary>
    Stack<string> RewardStack = new Stack<string>();
    /// <summary>
    /// Filled by other code; shown after the next dialogue's text and then cleared.
    /// </summary>
    public List<RewardAndEventBoxSingleDisplay> EventDisplayList = new List<RewardAndEventBoxSingleDisplay>();
    /// <summary>
    /// Letters sent today; being a stack, the last letter sent is on top.
    /// </summary>
    public Stack<Letter> TodayLettersStack = new Stack<Letter>();
    [HideInInspector]
    public List<Node> TodayNoteList = new List<Node>();
    [HideInInspector]
    public List<Writer> Writers;
    public LetterCommander letterCommander;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void RewardStackAdd(string Str){
        RewardStack.Push(Str);
    }
    /// <summary>
    /// Pops every queued reward into one comma list, so the stack is empty afterwards and entries
    /// come out in reverse push order: pushing "A" then "B" yields "；(B,A)". The leading "；" is the
    /// separator DialougeBox splits pages on, so the rewards show as their own page.
    /// </summary>
    string GetRewardStack(){
        StringBuilder sb =new StringBuilder();
        while(RewardStack.Count>0){
            if(RewardStack.Count==1)
                sb.Append(RewardStack.Pop());
            else
                sb.Append(RewardStack.Pop()+",");
        }
        return "；("+sb.ToString()+")";
    }

    /// <summary>
    /// Hides both option boxes so a new dialogue does not show leftover choices.
    /// </summary>
    public void CloseAll()
    {
        WorldOptionBox.gameObject.SetActive(false);
        cernterOption.gameObject.SetActive(false);
    }

    //Use for Normal text only
    public void ShowDialogue(WordType wordType, string word, string npcName, Action action = null)
    {
        // A call made while another dialogue runs is dropped, not queued.
        if (!isWorking)
        {
            isWorking = true;
            CloseAll();
            StartCoroutine(DoShowDialogue(wordType, word, npcName, action));
        }
    }
    //Use for Normal text only
    public void ShowDialogueAndShowReward(WordType wordType, string word, string npcName, Action action = null)
    {
        if (!isWorking)
        {
            isWorking = true;
            CloseAll();
            // Rewards are appended before the coroutine starts; with an empty stack the text is
            // unchanged.
            if(RewardStack.Count>0){
                word+=GetRewardStack();
            }
            
            StartCoroutine(DoShowDialogue(wordType, word, npcName, action));
        }
    }
    //Use for Normal text only
    public void ShowDialogueAndCenterOption(WordType wordType, string word, string npcName, List<CenterOptionInform> centerOptionInforms)
    {
        if (!isWorking)
        {
            isWorking = true;
            CloseAll();
            StartCoroutine(DoShowDialogueAndCenterOption(wordType, word, npcName, centerOptionInforms));
        }
    }

    /// <summary>
    /// Order matters: the text pages finish first, then queued event displays, then the callback,
    /// which DoWorldActivityDialogue uses to open options only after the player has read
    /// everything.
    /// </summary>
    public IEnumerator DoShowDialogue(WordType wordType, string word, string npcName, Action action)
    {
        // If the box is already showing, the coroutine ends here without showing text or running
        // the callback.
        if (dialougeBox.gameObject.activeSelf)
        {
            yield break;
        }

        yield return StartCoroutine(dialougeBox.DoWord(wordType, word, npcName));

        if (EventDisplayList.Count > 0)
        {
            yield return StartCoroutine(rewardAndEventBox.ShowEventAndReward(EventDisplayList));
            // Cleared only after showing, so displays queued while the text played still appear.
            EventDisplayList.Clear();
        }

        if (action != null)
            action();

        isWorking = false;
    }
    private IEnumerator DoShowDialogueAndCenterOption(WordType wordType, string word, string npcName, List<CenterOptionInform> centerOptionInforms)
    {

        // Unlike ShowDialogueAndShowReward, rewards are appended inside the coroutine whenever any
        // are queued.
        if (RewardStack.Count > 0)
        {
            word += GetRewardStack();
        }

        if (dialougeBox.gameObject.activeSelf)
        {
            yield break;
        }

        yield return StartCoroutine(dialougeBox.DoWord(wordType, word, npcName));

        if (EventDisplayList.Count > 0)
        {
            yield return StartCoroutine(rewardAndEventBox.ShowEventAndReward(EventDisplayList));
            EventDisplayList.Clear();
        }


        // Null or empty lists leave the centre option box hidden, as CloseAll left it.
        if (centerOptionInforms != null && centerOptionInforms.Count != 0)
        {
            cernterOption.SetCeterOption(centerOptionInforms);
        }

        isWorking = false;
    }

    public void DoWorldActivityDialogue(ActivityDetail Detail, string Name, TalkingIconType iconType)
    {
        // Integer Random.Range excludes its upper bound, so with three lines the index is 0, 1 or
        // 2 and every line can be picked.
        string DialogueStr = Detail.DialogueContentList[UnityEngine.Random.Range(0, Detail.DialogueContentList.Count)];
        // Item speech is shown as the player's own line; characters and NPCs speak under their
        // name, and the default case is treated as an NPC.
        switch (iconType)
        {
            case TalkingIconType.Item:
                ShowDialogue(WordType.Myword, DialogueStr, "我", () =>
                ShowOption(Detail.worldOptionList)
                );
                break;
            case TalkingIconType.Character:
                CurrentChattingCha = CharacterManager.Instance.GetCharacter(Name);
                if (CurrentChattingCha.IsFavorite)
                {
                    // A favourite character ready for a relationship step gets an extra option
                    // placed first, labelled with the fame the next step needs, followed by the
                    // activity's usual options.
                    if (CurrentChattingCha.IsRelationshipUpdate())
                    {
                        WorldSingleOption option = new WorldSingleOption("增进感情", "增进感情", 0, 0);
                        option.OptionNeed = "需要名声大于" + CurrentChattingCha.CharacterFetters.GetNextFetterFameNeed().ToString();
                        List<WorldSingleOption> temLIs = new List<WorldSingleOption>();
                        temLIs.Add(option);
                        // Copied into a new list so the activity's own option list is left
                        // unchanged.
                        foreach (WorldSingleOption singleOption in Detail.worldOptionList)
                        {
                            temLIs.Add(singleOption);
                        }

                        ShowDialogue(WordType.Character, DialogueStr, Name, () =>
                        ShowOption(temLIs)
                        );
                    }
                    else
                    {
                        ShowDialogue(WordType.Character, DialogueStr, Name, () =>
                        ShowOption(Detail.worldOptionList)
                        );
                    }
                }
                else
                {
                    ShowDialogue(WordType.Character, DialogueStr, Name, () =>
                    ShowOption(Detail.worldOptionList)
                    );
                }
                break;
            case TalkingIconType.Npc:
                ShowDialogue(WordType.NPCWord, DialogueStr, Name, () =>
                ShowOption(Detail.worldOptionList)
                );
                break;
            default:
                ShowDialogue(WordType.NPCWord, DialogueStr, Name, () =>
                ShowOption(Detail.worldOptionList)
                );
                break;
        }
    }

    /// <summary>
    /// Null or empty lists show nothing.
    /// </summary>
    public void ShowOption(List<WorldSingleOption> worldSingleOptions)
    {
        if (worldSingleOptions != null && worldSingleOptions.Count > 0)
        {
            WorldOptionBox.SetAndShowWorldOptions(worldSingleOptions);
        }
    }

    public void HideOptions()
    {
        StartCoroutine(DoHideOption());
    }

    /// <summary>
    /// Hides the centre options, then the world options, one after the other, each only if active,
    /// waiting for each animation to finish.
    /// </summary>
    public IEnumerator DoHideOption()
    {
        if (cernterOption.gameObject.activeSelf)
        {
            yield return StartCoroutine(cernterOption.GetComponent<UIAnimation>().FadeOut(0.3f));
        }
        if (WorldOptionBox.gameObject.activeSelf)
        {
            yield return StartCoroutine(WorldOptionBox.HideOption());
        }
    }


    #region Story Letter
    /// <summary>
    /// Builds a letter from its Content and Reward children. Every space, newline and tab is
    /// stripped from Content, including spaces inside sentences. bool.Parse throws unless the Reply
    /// attribute reads True or False in any case. A reply is parsed only when that attribute is
    /// true; since each reply option holds another letter, the three makers recurse until a letter
    /// has Reply set to false.
    /// </summary>
    Letter LetterMaker(XmlNode node, string Writer,string Call)
    {
        bool IsReply = bool.Parse(((XmlElement)node).GetAttribute("Reply"));
        string Content = node.SelectSingleNode("./Content").InnerText;
        Content = Content.Replace(" ", "");
        Content = Content.Replace("\n", "");
        Content = Content.Replace("\t", "");
        Reply l_Reply = null;
        if (IsReply)
        {
            l_Reply = ReplyMaker(node.SelectSingleNode("./Reply"), Writer,Call);
        }
        string Reward = node.SelectSingleNode("./Reward").InnerText;

        return new Letter(Writer, Call, l_Reply, Content, Reward, IsReply);

    }
    Reply ReplyMaker(XmlNode node, string Writer,string Call)
    {
        string ContentAhead = node.SelectSingleNode("./ContentAhead").InnerText;
        ContentAhead = ContentAhead.Replace(" ", "");
        ContentAhead = ContentAhead.Replace("\n", "");
        ContentAhead = ContentAhead.Replace("\t", "");

        // Each Option child becomes a reply option, kept in document order.
        XmlNodeList nodeList = node.SelectNodes("./Option");

        List<ReplyOption> replyOptions = new List<ReplyOption>();
        foreach (XmlNode optionNode in nodeList)
        {
            ReplyOption replyOption = ReplyOptionMaker(optionNode, Writer,Call);
            replyOptions.Add(replyOption);
        }

        string ContentBehind = node.SelectSingleNode("./ContentBehind").InnerText;
        ContentBehind = ContentBehind.Replace(" ", "");
        ContentBehind = ContentBehind.Replace("\n", "");
        ContentBehind = ContentBehind.Replace("\t", "");


        return new Reply(ContentAhead, replyOptions, ContentBehind);
    }
    /// <summary>
    /// OptionName comes from an attribute; the option's follow-up letter is parsed with the same
    /// writer and call as its parent.
    /// </summary>
    ReplyOption ReplyOptionMaker(XmlNode node, string Writer,string Call)
    {
        string OptionName = ((XmlElement)node).GetAttribute("OptionName");
        string OptionContent = node.SelectSingleNode("./Content").InnerText;
        OptionContent = OptionContent.Replace(" ", "");
        OptionContent = OptionContent.Replace("\n", "");
        OptionContent = OptionContent.Replace("\t", "");
        Letter l_Letter = LetterMaker(node.SelectSingleNode("./Letter"), Writer,Call);
        return new ReplyOption(OptionName, OptionContent, l_Letter);
    }
    /// <summary>
    /// Like LetterMaker, but also reads the name, type, order and condition attributes. Enum.Parse
    /// needs an exact enum member name and int.Parse a plain integer; either throws otherwise.
    /// </summary>
    MainLetter MainLetterMaker(XmlNode node, string Writer, string Call)
    {
        XmlElement xmlElement = (XmlElement)node;
        string letterName = xmlElement.GetAttribute("LetterName");
        LetterType letterType = (LetterType)Enum.Parse(typeof(LetterType), xmlElement.GetAttribute("LetterType"));
        int l_Order = int.Parse(xmlElement.GetAttribute("Order"));
        bool IsReply = bool.Parse(xmlElement.GetAttribute("Reply"));
        string Condition=xmlElement.GetAttribute("Condition");

        string Content = node.SelectSingleNode("./Content").InnerText;
        Content = Content.Replace(" ", "");
        Content = Content.Replace("\n", "");
        Content = Content.Replace("\t", "");
        Reply l_Reply = null; ;
        if (IsReply)
        {
            l_Reply = ReplyMaker(node.SelectSingleNode("./Reply"), Writer,Call);
        }
        string Reward = node.SelectSingleNode("./Reward").InnerText;

        return new MainLetter(Writer, Call, l_Reply, Content, Reward, IsReply,letterType,letterName,l_Order,Condition);
    }

    /// <summary>
    /// Must run before SendLetterByName and SendTodayLetter, which read Writers and
    /// letterCommander. Every Writer element at any depth becomes a writer, and each of its child
    /// nodes is read as a main letter, in order.
    /// </summary>
    public void LoadLetter()
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument = GameManager.LoadXml("LetterSetting");
        Writers = new List<Writer>();
        foreach(XmlNode writerNode in xmlDocument.SelectNodes("descendant::Writer"))
        {
            string WriterName = ((XmlElement)writerNode).GetAttribute("Name");
            string Call= ((XmlElement)writerNode).GetAttribute("Call");
            List<MainLetter> letters = new List<MainLetter>();
            foreach(XmlNode letterNode in writerNode.ChildNodes)
            {
                MainLetter letter = MainLetterMaker(letterNode,WriterName,Call);
                letters.Add(letter);
            }
            Writer writer = new Writer(WriterName, letters);
            Writers.Add(writer);
        }
        // A new commander is built from the writer list each time this runs.
        letterCommander = new LetterCommander(Writers);
    }

    /// <summary>
    /// Every letter matching both names is sent, so duplicates are all pushed; no match sends
    /// nothing.
    /// </summary>
    public void SendLetterByName(string WriterName,string LetterName)
    {
        foreach(Writer writer in Writers)
        {
            if (writer.WriterName == WriterName)
            {
                foreach(MainLetter mainLetter in writer.LetterList)
                {
                    if (mainLetter.letterName == LetterName)
                    {
                        SendLetter(mainLetter);
                    }
                }
            }
        }
    }

    public void SendLetter(Letter mainLetter)
    {
        TodayLettersStack.Push(mainLetter);
        Debug.Log("TodayLettersStack.Count"+TodayLettersStack.Count);
        Debug.Log("Sending1");
    }

    /// <summary>
    /// Sends at most one letter per call. Writers are visited in load order. The first main-line
    /// letter whose Order equals its writer's MainLineRecord and whose condition holds is sent,
    /// advances that writer's progress, and ends the method. Otherwise every random letter the
    /// commander has not marked as sent is pooled, and one is picked and recorded.
    /// </summary>
    public void SendTodayLetter()
    {
        List<MainLetter> RandomList = new List<MainLetter>();
        foreach(Writer writer in Writers)
        {
            LetterProcessRecord letterProcessRecord = GetLetterProcessRecord(writer.WriterName);
            foreach (MainLetter mainLetter in writer.LetterList)
            {
         
                switch (mainLetter.letterType)
                {
                    case LetterType.主线:
                        // Example: a record of 2 matches only the letter with Order 2, and only if
                        // its condition passes.
                        if(letterProcessRecord.MainLineRecord==mainLetter.Order&&CheckLetterCondition(mainLetter.Condition))
                        {
                            SendLetter(mainLetter);
                            letterCommander.MakeLetterProcess(writer.WriterName);
                            // Returning here also skips the random pool, even when random letters
                            // were already collected.
                            return;
                        }
                        break;
                    case LetterType.随机:
                        if(letterCommander.CheckRandomLetter(mainLetter.letterName)==false)
                        {
                            RandomList.Add(mainLetter);
                        }
                        break;
                }
            }
        }
        if (RandomList.Count > 0)
        {

            MainLetter randomLetter = RandomList[UnityEngine.Random.Range(0, RandomList.Count)];
            SendLetter(randomLetter);
            // Recorded in the commander's list of random letters already sent.
            letterCommander.RandomLetterThatHadSend.Add(randomLetter.letterName);
            return;
        }
        else
        {
            // Nothing is sent when no random letter remains.
            Debug.Log("没有信件了");
            return;
        }
    }

    /// <summary>
    /// 形式：条件：条件
    /// 如 名气：4
    /// </summary>
    bool CheckLetterCondition(string condition)
    {
        // The literal for "no condition" passes at once.
        if (condition == "无")
        {
            return true;
        }
        // Splits on a full-width colon: the first part picks the check, the second is the integer
        // threshold. With the key that checks Player.Fame and a threshold of 4, fame 5 passes and
        // fame 3 fails; the day key compares the timer's AbsoluteDay the same way.
        string[] split = condition.Split('：');
        switch (split[0])
        {
            case "名气":
                if (Player.Instance.Fame >= int.Parse(split[1]))
                {
                    return true;
                }
                break;
            case "日期":
                if (GameManager.Instance.Timer.AbsoluteDay >= int.Parse(split[1]))
                {
                    return true;
                }
                break;
            // Unknown keys log an error and fail.
            default:
                Debug.LogError("无此词条！");
                return false;
        }
        return false;
    }
    /// <summary>
    /// Linear search for the writer's progress record; the first match wins, and no match logs an
    /// error and returns null.
    /// </summary>
    LetterProcessRecord GetLetterProcessRecord(string Writer)
    {
        foreach (LetterProcessRecord letterProcessRecord in letterCommander.letterProcessRecordList)
        {
            if (letterProcessRecord.WriterName == Writer)
            {
                return letterProcessRecord;
            }
        }
        Debug.LogError("somethingWrong");
        return null;
    }
    #endregion

    /// <summary>
    /// Stores one letter on the commander and raises its flag; a second call replaces the first
    /// letter.
    /// </summary>
    public void GenerateReplyLetter(Letter letter)
    {
        letterCommander.HasLetterOuside = true;
        letterCommander.OutsideLetter = letter;
    }

    /// <summary>
    /// Copies text outside square brackets unchanged and replaces each bracketed tag with
    /// GetConvertString's result, spaces removed; the brackets themselves are dropped. For "Hi
    /// [tag]!" the output is "Hi ", the tag's value, then "!". A "[" inside a tag is kept as tag
    /// text, since only "]" ends a tag.
    /// </summary>
    public string WrodConvert(string sentence)
    {
        StringBuilder stringBuilder = new StringBuilder();
        bool found = false;
        StringBuilder stringResult = new StringBuilder();
        for (int i = 0; i < sentence.Length; i++)
        {
            if (found)
            {
                if (sentence.Substring(i, 1) == "]")
                {
                    found = false;
                    string result = GetConvertString(stringBuilder.ToString());
                    result = result.Replace(" ", "");
                    stringBuilder = new StringBuilder();
                    stringResult.Append(result);
                }
                else
                {
                    found = true;
                    stringBuilder.Append(sentence.Substring(i, 1));
                }
            }
            else
            {
                if (sentence.Substring(i, 1) == "[")
                {
                    found = true;
                }
                else
                {
                    found = false;
                    stringResult.Append(sentence.Substring(i, 1));
                }
            }
        }
        return stringResult.ToString();
    }
    /// <summary>
    /// Splits the tag on a full-width colon and switches on the first part. The player-name key
    /// returns Player.PlayerName. The delegate key returns the NeedStr of the first of today's
    /// delegates whose CharacterName equals the second part. Unknown keys and unmatched delegates
    /// both return the same not-found marker.
    /// </summary>
    private string GetConvertString(string origin)
    {
        string[] originArray = origin.Split('：');
        string output = originArray[0];
        switch (output)
        {
            case "玩家名":
                return Player.Instance.PlayerName;
            case "委托":
              foreach(CharacterDelegate characterDelegate in CharacterManager.Instance.TodayDelegate)
                {
                    if (characterDelegate.CharacterName == originArray[1])
                    {
                        output = characterDelegate.NeedStr;
                        return output;
                    }
                }
                break;
            default:
                return "#找不到对象#";
        }
        return "#找不到对象#";
    }
}
