/*
 * Coordinates the whole game from one scene object. On start it loads the student quality and type
 * tables from XML resources, sets up the player, the clock and the other singleton managers, and
 * generates the year's six students. It then either starts a fresh game or restores the binary
 * save file, based on a static start type. After that it drives the daily loop: taps on world
 * icons are routed to dialogue, scene or UI actions, and DayEnd advances time through the other
 * managers and schedules the next morning. MorningSave and AfterClassSave gather the state of
 * those managers into one file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Globalization;

/// <summary>
/// Scene component reached through its static Instance; most of its methods order calls on other
/// singletons rather than hold logic of their own.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake by the first GameManager to wake; a later copy leaves it untouched.
    /// </summary>
    public static GameManager Instance;

    //开始游戏的类型
    public static GameBegginType CurrenGameBegginType;

    //全局事件记忆
    public GlobalMemery globalMemery;

    /// <summary>
    /// Filled from the quality XML; random quality picks and lookups by name read from here, so it
    /// must be loaded before any student is generated.
    /// </summary>
    [HideInInspector] public List<StudentQuality> QualityList = new List<StudentQuality>();
    [HideInInspector] public List<StudentType> studentTypeList = new List<StudentType>();
    /// <summary>
    /// The current class. GenerateStudent clears it and adds six entries, LoadGame refills it with
    /// the saved students, and seating, saving and morning events refer to these objects.
    /// </summary>
    [HideInInspector] public List<StudentInfo> StudentList = new List<StudentInfo>();
    /// <summary>
    /// Seat displays; ArrangeStudentSit gives the seat at index n the student at index n of
    /// StudentList.
    /// </summary>
    public List<StudentDisplay> studentSitList = new List<StudentDisplay>();
    /// <summary>
    /// Three default entries from InitRepairInfo on a new game; LoadGame replaces the list with the
    /// saved one.
    /// </summary>
    [HideInInspector] public List<RepairInfo> repairInfoList = new List<RepairInfo>();

    public List<string> HasTalkList = new List<string>();
    public GameObject ShowMessagePrefabs;
    public Transform Canvas;
    public BlackCover BlackCover;
    public GameObject InClassItem;
    public ClassOverPanel classOverPanel;
    public UIAnimation EndDayCover;
    public ClassItemAnimator classItemAnimator;
    public TimeSystem Timer;
    public DemoBeggin BegginCover;

    /// <summary>
    /// Set true on holiday first and last mornings and false on ordinary mornings when DayEnd
    /// finishes its transition.
    /// </summary>
    [HideInInspector] public bool IsClassMorningEnd;

    /// <summary>
    /// Ad availability flags: both save methods store them by name, ResetAdsInfo turns them back on
    /// for set day numbers, and AdsIsShown clears them once used.
    /// </summary>
    [HideInInspector] public bool isActionPointAdsAppear = true;
    [HideInInspector] public bool isFastGrowAdsAppear = true;
    /// <summary>
    /// First-visit flags, set true by GameInit and then saved and restored with the game.
    /// </summary>
    [HideInInspector] public bool IsFirstTimeToCanteen;
    [HideInInspector] public bool IsFirstTimeToFarm;

    /// <summary>
    /// Turned on by TextBeggin during every full start path.
    /// </summary>
    [HideInInspector] public bool IsGameSceanObjectSelectable;
    /// <summary>
    /// Guards the yearly gift in CheckEverYearGift; cleared when a new game starts and when
    /// SelectDayBegginWords runs on a first-day time process.
    /// </summary>
    public bool IsGainGiftThisYear;
    /// <summary>
    /// Hidden after a load and at each day end; SetActionAdsBtn is the only method here that shows
    /// it.
    /// </summary>
    public GameObject ActionPointAdsBtn;

    /// <summary>
    /// True means the fish-by-ad reward is still available today; AdsIsShown clears it and each day
    /// end restores it.
    /// </summary>
    public bool IsGainFishByAdsToday;

    /// <summary>
    /// Unity treats a destroyed object as equal to null, so after a scene reload the new manager
    /// takes over the static; while one is alive, a second copy keeps running but is not
    /// registered.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Start runs after the Awake of every object active at scene load, so the singletons that
    /// GameInit calls have already had their Awake.
    /// </summary>
    private void Start()
    {
        GameInit();
    }

    /// <summary>
    /// Runs the same loading as GameInit but goes straight to the morning dialogue of
    /// GameTextBeggin instead of choosing new game or load; it does not set up repair entries or
    /// reset the first-visit and fish flags, and it loads goods last.
    /// </summary>
    public void OldGameBeggin()
    {
        LoadStudentType();
        Player.Instance.SetPlayer();

        ClassEventManager.Instance.InitClassManager();
        DialogeManeger.Instance.LoadLetter();

        LoadStudentQuality();
        GenerateStudent();
        TextBeggin();

        globalMemery = new GlobalMemery();
        Timer = new TimeSystem();
        GameTextBeggin();

        InventoryManager.Instance.LoadGoods();
    }

    /// <summary>
    /// Order matters here: the quality table is loaded before GenerateStudent, which draws
    /// qualities from it, and the player is set up first because student ranks read the player's
    /// fame. Characters are loaded before the switch since LoadGame matches saved character data
    /// against CharacterManager's list by name.
    /// </summary>
    public void GameInit()
    {
        LoadStudentType();
        Player.Instance.SetPlayer();

        ClassEventManager.Instance.InitClassManager();
        DialogeManeger.Instance.LoadLetter();

        LoadStudentQuality();
        // On the load path these students are discarded once LoadGame restores the saved class.
        GenerateStudent();
        TextBeggin();

        globalMemery = new GlobalMemery();
        InventoryManager.Instance.LoadGoods();
        Timer = new TimeSystem();

        CharacterManager.Instance.LoadCharacter();
        CharacterManager.Instance.DetaimineTodayCharacterStat();

        // Only survives on a new game; LoadGame swaps in the saved list.
        InitRepairInfo();

        // LoadGame overwrites the two first-visit flags from the save; the fish flag stays true.
        IsFirstTimeToCanteen = true;
        IsFirstTimeToFarm = true;

        IsGainFishByAdsToday = true;

        // Chooses the start path from the static type set before this scene loaded.
        switch (CurrenGameBegginType)
        {
            case GameBegginType.NewGame:
                NewGame();
                break;
            case GameBegginType.LoadGame:
                LoadGame();
                break;
        }
    }

    /// <summary>
    /// Appends to the existing list, so each call adds three more entries; GameInit calls it once
    /// per scene start.
    /// </summary>
    private void InitRepairInfo()
    {
        var operation_ground = new RepairInfo(RepairType.操场, 1, 5);
        repairInfoList.Add(operation_ground);

        var classRoom = new RepairInfo(RepairType.教室, 1, 5);
        repairInfoList.Add(classRoom);

        RepairInfo farmRepairInfo = new RepairInfo(RepairType.菜地, 1, 3);
        repairInfoList.Add(farmRepairInfo);
    }

    /// <summary>
    /// Runs as a coroutine because the opening animation must finish before the first day's panel
    /// appears.
    /// </summary>
    public void NewGame()
    {
        StartCoroutine(DoNewGame());
    }

    IEnumerator DoNewGame()
    {
        // A new game resets the yearly-gift guard and makes both ads available again.
        IsGainGiftThisYear = false;
        isActionPointAdsAppear = true;
        isFastGrowAdsAppear = true;

        // Scene, UI, morning events and letters are prepared behind the opening cover so they are
        // already in place when it finishes.
        GameSceanManager.Instance.MoveToMorningOffice();
        UIPanelManager.Instantce.SetOfficeMorning();
        ClassEventManager.Instance.ArrangeTodayStudentMorningEvent();
        DialogeManeger.Instance.letterCommander.ArrangeTodayLetter();

        // Waits for the opening animation; the day panel below appears only after it ends.
        yield return StartCoroutine(BegginCover.GameBegginAni());

        // Besides choosing the line, SelectDayBegginWords clears IsGainGiftThisYear on the
        // first-day time processes.
        string resultStr = SelectDayBegginWords();

        UIPanelManager.Instantce.ShowDayInformPanel(resultStr,
            () =>
            {
                UIPanelManager.Instantce.ShowBegginingInduction();
            });
        // Saves as soon as the panel is shown rather than when it closes, so the file holds this
        // morning before any player action.
        MorningSave();
    }

    /// <summary>
    /// Minimal start: player, selectable world objects, fresh memory and clock, then full action
    /// points and today's character states; no students, qualities or inventory are loaded on this
    /// path.
    /// </summary>
    public void DemoBeggin()
    {
        Player.Instance.SetPlayer();
        TextBeggin();

        globalMemery = new GlobalMemery();
        Timer = new TimeSystem();

        Test();
    }

    /// <summary>
    /// Restores all action points and rolls today's character states after loading the characters.
    /// </summary>
    private void Test()
    {
        Player.Instance.ActionPointRecoverAll();
        CharacterManager.Instance.LoadCharacter();
        CharacterManager.Instance.DetaimineTodayCharacterStat();
    }

    /// <summary>
    /// Sets up a morning in the office with full action points and shows the day-start line as the
    /// player's own dialogue; the beginner introduction opens once that dialogue finishes.
    /// </summary>
    private void GameTextBeggin()
    {
        Player.Instance.ActionPointRecoverAll();
        GameSceanManager.Instance.MoveToMorningOffice();
        UIPanelManager.Instantce.SetOfficeMorning();

        CharacterManager.Instance.LoadCharacter();
        CharacterManager.Instance.DetaimineTodayCharacterStat();

        ClassEventManager.Instance.ArrangeTodayStudentMorningEvent();
        DialogeManeger.Instance.letterCommander.ArrangeTodayLetter();

        string resultStr = SelectDayBegginWords();
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, resultStr, "我", () =>
        {
            UIPanelManager.Instantce.ShowBegginingInduction();
        });
    }

    /// <summary>
    /// Forwards to the one-day counters in globalMemery; EndDaySystemActivity and NewGameYearSet
    /// wipe them, so counts added through AddGlobalTime do not carry over to the next day.
    /// </summary>
    public bool CheckGlobalTime(GlobalString globalString, int time)
    {
        return globalMemery.CheckOneDayCount(globalString, time);
    }

    public void AddGlobalTime(GlobalString globalString, int time)
    {
        globalMemery.OneDayCountAdd(globalString, time);
    }


    private void TextBeggin()
    {
        IsGameSceanObjectSelectable = true;
    }

    /// <summary>
    /// Loads from the Resources folder by good name; Resources.Load returns null when no sprite
    /// exists at that path.
    /// </summary>
    public Sprite GetGoodImg(string GoodName)
    {
        return Resources.Load<Sprite>("ArtsResources/GoodImg/" + GoodName);
    }

    /// <summary>
    /// Each StudentQuality element anywhere in the document becomes one entry. QualityName and
    /// QualityType are attributes, the type text must match a StudentQualityType member name
    /// exactly for Enum.Parse, and the numeric values are child elements.
    /// </summary>
    public void LoadStudentQuality()
    {
        XmlNodeList nodeList =
            LoadXml("StudentQualitySetting").SelectNodes("descendant::StudentQuality");
        foreach (XmlNode node in nodeList)
        {
            XmlElement element = (XmlElement) node;
            string studentStatName =
                element.GetAttribute("QualityName");
            StudentQualityType studentQualityType =
                (StudentQualityType) Enum.Parse(typeof(StudentQualityType), element.GetAttribute("QualityType"));
            // Invariant culture keeps '.' as the decimal point on every device locale, so a value
            // written as 0.25 parses the same everywhere; each child named here must exist,
            // because a missing one makes SelectSingleNode return null.
            float 知识获得量增加 = float.Parse(node.SelectSingleNode("./知识获得量增加").InnerText, CultureInfo.InvariantCulture);
            float level = float.Parse(node.SelectSingleNode("./Level").InnerText, CultureInfo.InvariantCulture);
            float 坦诚概率 = float.Parse(node.SelectSingleNode("./坦诚概率").InnerText, CultureInfo.InvariantCulture);
            float 心情锚值 = float.Parse(node.SelectSingleNode("./心情锚值").InnerText, CultureInfo.InvariantCulture);
            float 心情增幅 = float.Parse(node.SelectSingleNode("./心情增幅").InnerText, CultureInfo.InvariantCulture);
            float 心情降幅 = float.Parse(node.SelectSingleNode("./心情降幅").InnerText, CultureInfo.InvariantCulture);
            float 事件影响率 = float.Parse(node.SelectSingleNode("./事件影响率").InnerText, CultureInfo.InvariantCulture);
            // This value comes from the child element named 心态, not from one named after the
            // variable.
            float 心态稳定率 = float.Parse(node.SelectSingleNode("./心态").InnerText, CultureInfo.InvariantCulture);
            float 自学能力 = float.Parse(node.SelectSingleNode("./自学能力").InnerText, CultureInfo.InvariantCulture);
            string descript = node.SelectSingleNode("./Descript").InnerText;

            StudentQuality studentStat = new StudentQuality(studentStatName,
                studentQualityType,
                知识获得量增加,
                level,
                坦诚概率,
                心情锚值,
                心情增幅,
                心情降幅,
                事件影响率,
                心态稳定率,
                自学能力,
                descript);
            // Appended in document order; FindQuality and GetStudentQualityByName return the first
            // entry with a matching name.
            QualityList.Add(studentStat);
        }
    }

    /// <summary>
    /// Reads a TextAsset from Resources/XmlSetting/ with the given name and parses it; any failure,
    /// including a missing asset whose null cast makes .text throw, is logged and turns into a null
    /// result.
    /// </summary>
    public static XmlDocument LoadXml(string XmlName)
    {
        try
        {
        
            XmlDocument Mydoc = new XmlDocument();
            Mydoc.LoadXml(((TextAsset) Resources.Load("XmlSetting/" + XmlName)).text);
            

        return Mydoc;
    }
    catch(Exception e)
    {
        Debug.Log(e.Message);
        return default;
    }
    }

    /// <summary>
    /// The file name is the sex prefix plus PortraitNo, so a girl with number 7 loads
    /// StudentFace/Girl7; the named S-rank students get number 0 from GenerateStudent.
    /// </summary>
    public Sprite GetStudentPortrait(StudentInfo student)
    {
        if (student.sex == Sex.女)
        {
            return Resources.Load<Sprite>("ArtsResources/StudentFace/Girl" + student.PortraitNo);
        }
        else
        {
            return Resources.Load<Sprite>("ArtsResources/StudentFace/Boy" + student.PortraitNo);
        }
    }

    /// <summary>
    /// Uses the given string directly as the portrait file name.
    /// </summary>
    public Sprite GetStudentPortrait(string studentName)
    {
        return Resources.Load<Sprite>("ArtsResources/StudentFace/" + studentName);
    }

    /// <summary>
    /// Each StudentType element supplies a Category attribute, and every Type element beneath it
    /// becomes one StudentType carrying that category, with Name and Level attributes and two text
    /// children.
    /// </summary>
    private void LoadStudentType()
    {
        XmlNodeList categoryNodeList = LoadXml("StudentTypeSetting").SelectNodes("descendant::StudentType");
        foreach (XmlNode categoryNode in categoryNodeList)
        {
            StudentTypeCategory studentTypeCategory =
                (StudentTypeCategory) Enum.Parse(typeof(StudentTypeCategory),
                    ((XmlElement) categoryNode).GetAttribute("Category"));

            // descendant:: also picks up Type elements nested deeper than direct children.
            XmlNodeList typeNodeList = categoryNode.SelectNodes("descendant::Type");
            foreach (XmlNode typeNode in typeNodeList)
            {
                string studentTypeName = ((XmlElement) typeNode).GetAttribute("Name");
                int studentTypeLevel = int.Parse(((XmlElement) typeNode).GetAttribute("Level"));
                string studentTypeDescript = typeNode.SelectSingleNode("./StudentTypeDescript").InnerText;
                string studentTypeEffectText = typeNode.SelectSingleNode("./EffectText").InnerText;
                StudentType studentType = new StudentType
                {
                    studentTypeName = studentTypeName,
                    Category = studentTypeCategory,
                    StudentTypeDescript = studentTypeDescript,
                    TypeLevel = studentTypeLevel,
                    EffectText = studentTypeEffectText
                };
                studentTypeList.Add(studentType);
            }
        }
    }

    /// <summary>
    /// Linear search returning the first quality with exactly that name, or null.
    /// </summary>
    private StudentQuality FindQuality(string QualityName)
    {
        foreach (StudentQuality item in QualityList)
        {
            if (item.QualityName == QualityName)
            {
                return item;
            }
        }

        return null;
    }


    /// <summary>
    /// Builds students from a fixed XML roster instead of random generation; quality names not
    /// found in QualityList are skipped, and each student is created as 男 through the
    /// three-argument constructor.
    /// </summary>
    private void LoadStudentInfo()
    {
        XmlNodeList nodeList = LoadXml("StudentSetting").SelectNodes("descendant::Student");
        foreach (XmlNode node in nodeList)
        {
            string studentName = ((XmlElement) node).GetAttribute("Name");

            XmlNodeList studentQualityNodes = node.SelectNodes("descendant::Quality");
            List<StudentQuality> studentQualityList = new List<StudentQuality>();
            foreach (XmlNode studentQualityNode in studentQualityNodes)
            {
                if (FindQuality(studentQualityNode.InnerText) != null)
                {
                    studentQualityList.Add(FindQuality(studentQualityNode.InnerText));
                }
            }

            StudentInfo studentInfo = new StudentInfo(studentName, Sex.男, studentQualityList);
            StudentList.Add(studentInfo);
        }
    }

    /// <summary>
    /// Seats the class first, then plays each seat's stat display one after another.
    /// </summary>
    public IEnumerator GameBeggin()
    {
        ArrangeStudentSit();
        yield return StartCoroutine(ShowStudentStat());
    }

    /// <summary>
    /// Each seat's coroutine completes before the next one starts.
    /// </summary>
    private IEnumerator ShowStudentStat()
    {
        foreach (StudentDisplay studentDisplay in studentSitList)
        {
            yield return StartCoroutine(studentDisplay.ShowStat());
        }
    }

    /// <summary>
    /// Pairs seats and students by index, so StudentList needs at least as many entries as there
    /// are seats.
    /// </summary>
    private void ArrangeStudentSit()
    {
        int index = 0;
        foreach (StudentDisplay studentDisplay in studentSitList)
        {
            studentDisplay.SitStudent(StudentList[index]);
            index++;
        }
    }

    /// <summary>
    /// Instantiates the message prefab under the canvas and writes the text; the prefab needs a UI
    /// Text component on its root object.
    /// </summary>
    public void ShowMessage(string str)
    {
        var messageObject = Instantiate(ShowMessagePrefabs, Canvas);
        messageObject.GetComponent<Text>().text = str;
    }

    /// <summary>
    /// Runs each seat's card-stat change in turn, waiting for one to finish before starting the
    /// next.
    /// </summary>
    public IEnumerator ChangeStat()
    {
        foreach (StudentDisplay studentDisplay in studentSitList)
        {
            yield return StartCoroutine(studentDisplay.ChangeCardStat());
        }
    }

    public void ClassOver()
    {
        StartCoroutine(DoClassOver());
    }

    IEnumerator DoClassOver()
    {
        // Fades to black first so the swap from lesson UI to the class-over panel happens while
        // the screen is covered.
        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.3f));
        InClassItem.gameObject.SetActive(false);
        classOverPanel.gameObject.SetActive(true);
        // Not awaited: the panel fills itself in while the cover fades back out.
        StartCoroutine(classOverPanel.SetClassOverPanel());
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.3f));
    }

    /// <summary>
    /// Handles taps on world objects. It needs a touch this frame and a left mouse press, which
    /// Unity raises from touches by default; taps over UI, tested with the first touch's finger id,
    /// are ignored.
    /// </summary>
    private void Update()
    {
        if (Input.touchCount > 0)
        {
            if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    //点击事件
                    if (MyTool.RayCaster.CheckKickCollider() != null)
                    {
                        // The collider raycast is repeated for each component lookup; an object
                        // carrying both a TalkingIcon and a RandomEventBtn triggers both actions.
                        TalkingIcon talkingicon = MyTool.RayCaster.CheckKickCollider().GetComponent<TalkingIcon>();
                        Debug.Log(talkingicon == null);
                        if (talkingicon != null)
                        {
                            DoTalkingIconActivity(talkingicon);
                        }

                        RandomEventBtn randomEventBtn = MyTool.RayCaster.CheckKickCollider()
                            .GetComponent<RandomEventBtn>();
                        if (randomEventBtn != null)
                        {
                            randomEventBtn.ClickThis();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Dispatches on the icon's type. The Item, Character, EventTrigger and Npc cases are
    /// identical: they ask ClassEventManager for the activity matching the icon type, name and
    /// current state, then hand it to the dialogue manager. Most cases play the confirm sound
    /// first; the letter and graduate panels open without a sound and the note panel plays its own.
    /// </summary>
    private void DoTalkingIconActivity(TalkingIcon talkingIcon)
    {
        Debug.Log("Clicking1");
        switch (talkingIcon.talkingIconType)
        {
            case TalkingIconType.GoPlace:
                SoundManager.Instance.PlayComfirmSound();
                GameSceanManager.Instance.MovePlace(talkingIcon.TargetPlaceName);
                break;
            case TalkingIconType.Item:
                SoundManager.Instance.PlayComfirmSound();
                var itemActivity = ClassEventManager.Instance.GetActivity(talkingIcon.talkingIconType,
                    talkingIcon.Name, talkingIcon.GetCurrentStatActivityName());
                DialogeManeger.Instance.DoWorldActivityDialogue(itemActivity, talkingIcon.Name,
                    talkingIcon.talkingIconType);
                break;
            case TalkingIconType.Character:
                SoundManager.Instance.PlayComfirmSound();
                var characterActivity = ClassEventManager.Instance.GetActivity(talkingIcon.talkingIconType,
                    talkingIcon.Name, talkingIcon.GetCurrentStatActivityName());
                DialogeManeger.Instance.DoWorldActivityDialogue(characterActivity, talkingIcon.Name,
                    talkingIcon.talkingIconType);

                break;
            case TalkingIconType.EventTrigger:
                SoundManager.Instance.PlayComfirmSound();
                var eventActivity = ClassEventManager.Instance.GetActivity(talkingIcon.talkingIconType,
                    talkingIcon.Name, talkingIcon.GetCurrentStatActivityName());
                DialogeManeger.Instance.DoWorldActivityDialogue(eventActivity, talkingIcon.Name,
                    talkingIcon.talkingIconType);
                break;
            case TalkingIconType.Npc:
                SoundManager.Instance.PlayComfirmSound();
                var npcActivity = ClassEventManager.Instance.GetActivity(talkingIcon.talkingIconType,
                    talkingIcon.Name, talkingIcon.GetCurrentStatActivityName());
                DialogeManeger.Instance.DoWorldActivityDialogue(npcActivity, talkingIcon.Name,
                    talkingIcon.talkingIconType);
                break;
            case TalkingIconType.OpenLetterPanel:
                UIPanelManager.Instantce.ShowTodayLetter();

                break;
            case TalkingIconType.GoToFarm:
                SoundManager.Instance.PlayComfirmSound();
                UIPanelManager.Instantce.GoToFarm();
                break;
            case TalkingIconType.OpenStudentInfoPanel:
                SoundManager.Instance.PlayComfirmSound();
                UIPanelManager.Instantce.OpenStudentInfoPanel();
                break;
            case TalkingIconType.OpenNotePanel:
                SoundManager.Instance.PlaySound("拆信封",0.3f);
                UIPanelManager.Instantce.ShowNotePanel();
                break;
            case TalkingIconType.Repair:
                SoundManager.Instance.PlayComfirmSound();
                // The repair panel opens only while the bottom-left panel is active; otherwise a
                // dialogue line is shown instead.
                if (UIPanelManager.Instantce.BottemLeft.gameObject.activeSelf)
                {
                    UIPanelManager.Instantce.ShowRepairPanel();
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "现在先去上课，工作结束后再回来搞这些。", "我");
                }

                break;
            case TalkingIconType.OpenGraduateStudentPanel:
                UIPanelManager.Instantce.ShowAllGraduateStudent();
                break;
            case TalkingIconType.Fishing:
                SoundManager.Instance.PlayComfirmSound();
                // The confirm option starts fishing through the UI manager; the cancel option is
                // built with only its label.
                var options = new List<CenterOptionInform>();
                var comfirmBtn = new CenterOptionInform("钓鱼", 15, 0, () =>
                {
                    UIPanelManager.Instantce.BeggingToFishing();
                });
                var cancelBtn = new CenterOptionInform("算了");
                options.Add(comfirmBtn);
                options.Add(cancelBtn);
                DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "这片湖水可是个钓鱼的好地方。", "我",
                    options);

                break;
            // Event icons do nothing when tapped.
            case TalkingIconType.Event:
                break;
        }
    }

    public void ShowDayEndPanel()
    {
        UIPanelManager.Instantce.ShowDayEndPanel();
    }

    /// <summary>
    /// Ends the day unless one of today's letters is still unread, in which case it only shows a
    /// reminder line. Otherwise the clock advances first, so the time process checked below belongs
    /// to the new day, and a middle and a last action are chosen for the UI manager's long
    /// transition.
    /// </summary>
    public void DayEnd()
    {
        if (DialogeManeger.Instance.TodayLettersStack.Count > 0)
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "窗台上还有一封未读的信件。先读读信吧。", "我");
        }
        else
        {
            // Must come before the branch: Timer.DayGone inside it moves the clock, and
            // ResetAdsInfo there reads the new day number.
            EndDaySystemActivity();

            Player.Instance.ActionPointRecoverAll();

            Action MidAction = null;
            Action lastAction = null;
            // On 中考日 no morning events are arranged; the transition leads into sending students to
            // the final exam instead.
            if (Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
            {
                MidAction = () => { UIPanelManager.Instantce.SetFinalExamSendStudent(); };
                lastAction = () => { UIPanelManager.Instantce.BegginFinalExamSendStudent(); };
            }
            else if (Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期第一天) || Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期最后一天))
            {
                ClassEventManager.Instance.ArrangeTodayStudentMorningEvent();
                // Holiday first and last days jump straight to the office and set
                // IsClassMorningEnd true, unlike a school morning.
                MidAction = () => GameSceanManager.Instance.MovePlaceImmidiatly("办公室");
                lastAction = () =>
                {
                    IsClassMorningEnd = true;
                    string resultStr = SelectDayBegginWords();
                    SoundManager.Instance.MusicBeggin("蝉鸣1",0.8f);
                    UIPanelManager.Instantce.ShowDayInformPanel(resultStr, () =>
                    {
                        // The gift check runs when the panel closes; its own saves pass countDay
                        // false, so this morning is not counted twice in the statistics.
                        CheckEverYearGift(SaverPoint.Morning);
                    });
                
                    // Saves as soon as the panel is shown, counting one day.
                    MorningSave();
                };   
            }
            else
            {
                ClassEventManager.Instance.ArrangeTodayStudentMorningEvent();
                MidAction = () => UIPanelManager.Instantce.SetOfficeMorning();
                lastAction = () =>
                {
                    // A school morning reopens the morning lesson flow, so the flag is set false.
                    IsClassMorningEnd = false;
                    SoundManager.Instance.MusicBeggin("蝉鸣1",0.8f);
                    string resultStr = SelectDayBegginWords();
                    UIPanelManager.Instantce.ShowDayInformPanel(resultStr, () =>
                    {
                        CheckEverYearGift(SaverPoint.Morning);
                    });
                    MorningSave();
                };
            }

            // The middle callback moves to the morning office before running the branch's own
            // action; the event summary string is built now, after the two non-exam branches have
            // arranged today's events.
            UIPanelManager.Instantce.LongTimeActivityAndShowCondition(null, () =>
            {
                GameSceanManager.Instance.MoveToMorningOffice();
                MidAction();
            }, lastAction, ClassEventManager.Instance.GetStudentMorningOneSentenceEventStr(), BlackCoverType.日夜交替);
        }
    }

    public void GainActionPointComplete()
    {
    }

    /// <summary>
    /// Grants gifts keyed on PlayerPrefs, which outlive the save file. 乡村支教 at 1 pays 500 money
    /// once and moves the key to 2; at 2, a grant without money happens when Timer.Day is 1 and
    /// IsGainGiftThisYear is false. 三好学生 at 1 adds that quality to every current student lacking it
    /// and moves the key to 2. Each grant re-saves at the given save point.
    /// </summary>
    public void CheckEverYearGift(SaverPoint saverPoint)
    {
        int boolInt = PlayerPrefs.GetInt("乡村支教", 0);
        if (boolInt == 1)
        {
            PlayerPrefs.SetInt("乡村支教", 2);
            IsGainGiftThisYear = true;
            Player.Instance.GainMoneyAndSound(500);
            UIPanelManager.Instantce.ShowGainEveryearGood(true);
            switch (saverPoint)
            {
                case SaverPoint.Morning:
                    // countDay false so this re-save does not add a day to the statistics.
                    MorningSave(false);
                    break;
                case SaverPoint.AfterClass:
                    AfterClassSave();
                    break;
            }
        }
        else if (boolInt == 2 && Timer.Day == 1 && !IsGainGiftThisYear)
        {
            IsGainGiftThisYear = true;
            UIPanelManager.Instantce.ShowGainEveryearGood(false);
            switch (saverPoint)
            {
                case SaverPoint.Morning:
                    MorningSave(false);
                    break;
                case SaverPoint.AfterClass:
                    AfterClassSave();
                    break;
            }
        }

        //三好学生
        if (PlayerPrefs.GetInt("三好学生", 0) == 1)
        {
            PlayerPrefs.SetInt("三好学生", 2);
            // Only the current class is updated here; students generated later get the quality
            // from GenerateStudent's own check of the same key.
            foreach (var studentInfo in StudentList)
            {
                var hasStudentQuelity = false;
                foreach (var studentInfoStudentQuality in studentInfo.studentQualitise)
                {
                    if (studentInfoStudentQuality.QualityName == "三好学生")
                    {
                        hasStudentQuelity = true;
                    }
                }

                if (!hasStudentQuelity)
                {
                    studentInfo.studentQualitise.Add(GetStudentQualityByName("三好学生"));
                    studentInfo.Update知识改变量();
                }
            }

            switch (saverPoint)
            {
                case SaverPoint.Morning:
                    MorningSave(false);
                    break;
                case SaverPoint.AfterClass:
                    AfterClassSave();
                    break;
            }
        }
    }

    /// <summary>
    /// Resets per-day state in a fixed order: daily flags and the temporary buff, one-day memory,
    /// then the clock, farm and each student advance a day. Place randomness, character states and
    /// letters are then rerolled for the new day, and ad flags are reset by the new day number.
    /// </summary>
    private void EndDaySystemActivity()
    {
        IsGainFishByAdsToday = true;
        // Zeroed at each day end, so this buff lasts at most until the next one.
        ClassEventManager.Instance.知识临时Buff = 0;
        globalMemery.ClearOnedayData();
        Timer.DayGone();
        FarmManager.Instance.DayGone();

        foreach (var studentInfo in StudentList)
        {
            studentInfo.StudentDayPass();
        }

        GameSceanManager.Instance.ClearPlaceRandomInfo();
        CharacterManager.Instance.DetaimineTodayCharacterStat();
        DialogeManeger.Instance.letterCommander.ArrangeTodayLetter();
        ResetAdsInfo();
    }

    /// <summary>
    /// Prepares a new school year without saving: a new year on the clock and farm, a freshly
    /// generated class, rerolled day content, new-year course setup and the morning office scene.
    /// </summary>
    public void NewGameYearSet()
    {
        globalMemery.ClearOnedayData();
        Timer.NewGameYear();
        FarmManager.Instance.NewGameYear();

        // Clears and refills StudentList with six new students ranked from the player's current
        // fame.
        GenerateStudent();
        GameSceanManager.Instance.ClearPlaceRandomInfo();
        CharacterManager.Instance.DetaimineTodayCharacterStat();
        DialogeManeger.Instance.letterCommander.ArrangeTodayLetter();
        ClassEventManager.Instance.NewGameYearBeggin();
        ClassEventManager.Instance.ArrangeTodayStudentMorningEvent();
        UIPanelManager.Instantce.SetOfficeMorning();
        GameSceanManager.Instance.MoveToMorningOffice();
    }

    /// <summary>
    /// Shows the new-year introduction after the day panel and saves at once; it is not called from
    /// NewGameYearSet.
    /// </summary>
    public void NewGameYearBeggin()
    {
        string resultStr = SelectDayBegginWords();

        UIPanelManager.Instantce.ShowDayInformPanel(resultStr, () =>
        {
            UIPanelManager.Instantce.ShowBegginingInduction(
                "全新的学年开始了，你将迎来一批新学生。；而你之前教过的所有学生的中考记录都会保存起来，随时可以查看。；还有，你的菜地里的作物成长了不少，下班后记得去看看哦！；那么，来看看你的新同学吧！");
        });
        MorningSave();
    }

    private void DoEndDay()
    {
    }


    /// <summary>
    /// Picks the day-start line for the clock's current time process. Two first-day cases also
    /// clear IsGainGiftThisYear, so calling this before CheckEverYearGift lets the yearly gift be
    /// granted again. Time processes without a case, such as 中考日 or 假期普通日子, fall through to the
    /// same three ordinary lines.
    /// </summary>
    private string SelectDayBegginWords()
    {
        switch (Timer.GetCurrentDayTimeProcess())
        {
            case TimeProcess.第一年第一天:
                return "今天是正式成为老师的第一天，要打起精神来啊。；希望能给孩子们留下一个好印象。";
            case TimeProcess.新游戏第一天:
                IsGainGiftThisYear = false;
                return "假期结束了，该回到工作状态才行。；不知道今年遇上的是什么样的新同学呢。";
            case TimeProcess.新学年第一天:
                IsGainGiftThisYear = false;
                return "假期结束了呢，新学期第一天，作为老师我得加油～！";
            case TimeProcess.考试日:
                return "今天是考试日，一个学期的工作结束了，希望孩子们考得个不错得成绩。";
            case TimeProcess.临近考试:
                string[] minNearExamWords = new string[]
                {
                    "快到期末了呀，是不是该带孩子们做一个系统的复习了。",
                    "还有几天就期末了，时间过得也太快了。",
                    "准备到考试日了，这次试卷出简单一些吧。"
                };
                // Random.Range with ints excludes the upper bound, so the index runs over 0..2 and
                // each of the three lines can be chosen.
                return minNearExamWords[UnityEngine.Random.Range(0, minNearExamWords.Length)];
            case TimeProcess.临近中考:
                string[] minNearMidExamWords = new string[]
                {
                    "额，快要中考了，没想到时间过得那么快。",
                    "快到中考了，带同学们做一下最后的冲刺吧。。。。",
                    "害，中考快到了，准备要和这一届孩子离别了啊。。"
                };
                return minNearMidExamWords[UnityEngine.Random.Range(0, minNearMidExamWords.Length)];
            case TimeProcess.考试前一天:
                return "明天就是考试日，今天抽空得去准备一下考试试卷了。";
            case TimeProcess.假期第一天:
                return "今天是假期第一天，好好放松一下自己吧。";
            case TimeProcess.假期最后一天:
                return "今天是假期最后一天了，明天又要见到孩子们了。；不知道他们有没有好好用功学习。";
            case TimeProcess.普通:
                string[] minNormalDayWords = new string[]
                {
                    "又是一天过去了，提提神赶紧准备去上课吧。",
                    "好困哪。。。但是还有好多工作等着我去做。",
                    "一天又一天，孩子们也一点点长大，我却是一天比一天老了。"
                };
                return minNormalDayWords[UnityEngine.Random.Range(0, minNormalDayWords.Length)];
        }

        string[] normalDayWords = new string[]
        {
            "又是一天过去了，提提神赶紧准备去上课吧。",
            "好困哪。。。但是还有好多工作等着我去做。",
            "一天又一天，孩子们也一点点长大，我却是一天比一天老了。"
        };
        return normalDayWords[UnityEngine.Random.Range(0, normalDayWords.Length)];
    }

    /// <summary>
    /// Lesson start: reseats students immediately, hands ClassEventManager a separate copy of the
    /// occupied-seat list, resets the lesson info, then waits in turn for the seat animation, a
    /// draw of three cards and the turn label.
    /// </summary>
    public IEnumerator DoCardGameBeggin()
    {
        CardSystem.Instantce.ClearSitStudent();
        CardSystem.Instantce.SitStudentImmidiatly();
        // The class-over panel reads the lesson's seats from ClassEventManager.
        ClassEventManager.Instance.NoEmptySit = new List<StudentSit>(CardSystem.Instantce.NoEmptySitList);
        CardSystem.Instantce.ReSetClassInfo();

        yield return StartCoroutine(classItemAnimator.DoShowStudentSit());

        yield return StartCoroutine(CardSystem.Instantce.DrawCard(3));

        yield return StartCoroutine(CardSystem.Instantce.ShowYourTurnLabel());
    }


    /// <summary>
    /// Turns fame into six ranks. A bonus starts at 3 and grows by one per 40 fame below 200, then
    /// per 60, 70 and 75 fame in the higher bands with whole-number division; fame 300 gives 3 + 5
    /// + 100/60 = 9. Each slot starts at 0, 1 or 2, the bonus is dealt out one point per slot, and
    /// the results are clamped to 1..6 and cast to StudentRank.
    /// </summary>
    private List<StudentRank> GetCurrentYearStudentRank()
    {
        var fame = Player.Instance.Fame;
        var fameNum = 3;
        if (fame < 200)
        {
            fameNum += fame / 40;
        }
        else if (fame < 620 && fame >= 200)
        {
            fameNum += 5 + (fame - 200) / 60;
        }
        else if (fame < 1180 && fame >= 620)
        {
            fameNum += 12 + (fame - 620) / 70;
        }
        else
        {
            fameNum += 20 + (fame - 1180) / 75;
        }

        List<int> StudentRankNumList = new List<int>();
        // Picking one of five entries makes 1 three times as likely as 0 or 2.
        int[] randomNum = new[] {0, 1, 1, 1, 2};

        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);
        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);
        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);
        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);
        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);
        StudentRankNumList.Add(randomNum[UnityEngine.Random.Range(0, randomNum.Length)]);

        // Deals the bonus round-robin from the first slot. With a bonus of 9 and starting values
        // [1,0,1,2,1,1], one pass uses 6 points and the next gives 3 more to the first three
        // slots: [3,2,3,3,2,2]. A bonus of zero or less, which needs negative fame, skips the
        // loop.
        while (fameNum > 0)
        {
            for (int i = 0; i < StudentRankNumList.Count; i++)
            {
                StudentRankNumList[i] += 1;
                fameNum--;
                if (fameNum <= 0)
                {
                    break;
                }
            }
        }

        List<StudentRank> result = new List<StudentRank>();
        foreach (var studentRankNum in StudentRankNumList)
        {
            // A slot left at 0 becomes 1 and anything above 6 becomes 6 before the cast.
            var rank = (StudentRank) Mathf.Clamp(studentRankNum, 1, 6);
            result.Add(rank);
        }

        return result;
    }


    /// <summary>
    /// Rebuilds StudentList with six students. At most one named S-rank student appears per call:
    /// in absolute years 1 and 3 slot 0 holds that student, otherwise each slot rolls for it until
    /// one appears. Other slots use the fame rank for their index, a random sex, and a name and
    /// portrait redrawn to avoid repeats within the new class. When the 三好学生 key is nonzero, each
    /// student gets that quality if the draw did not include it.
    /// </summary>
    public void GenerateStudent()
    {
        var studentRankList = GetCurrentYearStudentRank();

        // Cleared first, so the name and portrait checks below only compare against students of
        // the new class.
        StudentList.Clear();

        bool GenerateSSstudent = false;


        for (int i = 0; i < 6; i++)
        {
            if (GenerateSSstudent == false)
            {
                if (Timer.AbsuluteYear == 1 || Timer.AbsuluteYear == 3)
                {
                    GenerateSSstudent = true;
                    var rankLevel = GetRandomQualityLevelList(StudentRank.S);
                    List<StudentQuality> studentQualityList = new List<StudentQuality>();
                    foreach (var level in rankLevel)
                    {
                        // Each pick excludes quality types already chosen for this student, so a
                        // student holds at most one quality per type.
                        studentQualityList.Add(GetStudentQuality(level, studentQualityList));
                    }
                    

                    // Any nonzero key value counts, including the 2 set after the gift was
                    // granted.
                    if (PlayerPrefs.GetInt("三好学生", 0) != 0)
                    {
                        bool hasThisQulity = false;
                        foreach (var studentQuality in studentQualityList)
                        {
                            if(studentQuality.QualityName=="三好学生"){hasThisQulity = true;}
                        }

                        if (!hasThisQulity)
                        {
                            studentQualityList.Add(GetStudentQualityByName("三好学生"));
                        }
                    }

                    var name = "";
                    var sex = Sex.男;
                    var portraitNo = 0;

                    if (Timer.AbsuluteYear == 1)
                    {
                        name = "小爆哥";
                        sex = Sex.男;
                    }
                    else
                    {
                        name = "嘤嘤酱";
                        sex = Sex.女;
                    }

                    // Named S students keep portrait number 0 rather than a generated one.
                    StudentInfo studentInfo = new StudentInfo(StudentRank.S, portraitNo, name, sex, studentQualityList);
                    StudentList.Add(studentInfo);
                    // continue skips the random roll, so in these years slot 0 holds the named
                    // student.
                    continue;
                }
            }
            
            
            
            if (GenerateSSstudent == false)
            {
                // Range(0, 100) yields 0..99: 0..3 gives one named student and 4..7 the other, so
                // each slot has an 8% chance while none has appeared yet.
                int randomNum = UnityEngine.Random.Range(0, 100);
                if (randomNum < 4)
                {
                    GenerateSSstudent = true;
                    var rankLevel = GetRandomQualityLevelList(StudentRank.S);
                    List<StudentQuality> studentQualityList = new List<StudentQuality>();
                    foreach (var level in rankLevel)
                    {
                        studentQualityList.Add(GetStudentQuality(level, studentQualityList));
                    }

                    if (PlayerPrefs.GetInt("三好学生", 0) != 0)
                    {
                        bool hasThisQulity = false;
                        foreach (var studentQuality in studentQualityList)
                        {
                            if(studentQuality.QualityName=="三好学生"){hasThisQulity = true;}
                        }

                        if (!hasThisQulity)
                        {
                            studentQualityList.Add(GetStudentQualityByName("三好学生"));
                        }
                    }

                    var name = "小爆哥";
                    var sex = Sex.男;
                    var portraitNo = 0;

                    StudentInfo studentInfo = new StudentInfo(StudentRank.S, portraitNo, name, sex, studentQualityList);
                    StudentList.Add(studentInfo);
                }
                else if (randomNum < 8 && randomNum >= 4)
                {
                    GenerateSSstudent = true;
                    var rankLevel = GetRandomQualityLevelList(StudentRank.S);
                    List<StudentQuality> studentQualityList = new List<StudentQuality>();
                    foreach (var level in rankLevel)
                    {
                        studentQualityList.Add(GetStudentQuality(level, studentQualityList));
                    }

                    if (PlayerPrefs.GetInt("三好学生", 0) != 0)
                    {
                        bool hasThisQulity = false;
                        foreach (var studentQuality in studentQualityList)
                        {
                            if(studentQuality.QualityName=="三好学生"){hasThisQulity = true;}
                        }

                        if (!hasThisQulity)
                        {
                            studentQualityList.Add(GetStudentQualityByName("三好学生"));
                        }
                    }

                    var name = "嘤嘤酱";
                    var sex = Sex.女;
                    var portraitNo = 0;

                    StudentInfo studentInfo = new StudentInfo(StudentRank.S, portraitNo, name, sex, studentQualityList);
                    StudentList.Add(studentInfo);
                }
                else
                {
                    // A slot taken by a named S student discards that slot's fame rank; ordinary
                    // slots use the rank at their own index.
                    var studentRank = studentRankList[i];
                    var rankLevel = GetRandomQualityLevelList(studentRank);
                    List<StudentQuality> studentQualityList = new List<StudentQuality>();
                    foreach (var level in rankLevel)
                    {
                        studentQualityList.Add(GetStudentQuality(level, studentQualityList));
                    }

                    if (PlayerPrefs.GetInt("三好学生", 0) != 0)
                    {
                        bool hasThisQulity = false;
                        foreach (var studentQuality in studentQualityList)
                        {
                            if(studentQuality.QualityName=="三好学生"){hasThisQulity = true;}
                        }

                        if (!hasThisQulity)
                        {
                            studentQualityList.Add(GetStudentQualityByName("三好学生"));
                        }
                    }

                    var name = "";
                    var sex = Sex.男;
                    // Random.value below 0.5 picks 女, giving an even split between the sexes.
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        sex = Sex.女;
                        name = GenerateStudentName(Sex.女);
                    }
                    else
                    {
                        sex = Sex.男;
                        name = GenerateStudentName(Sex.男);
                    }

                    // Drawn after sex is fixed, since portrait uniqueness is checked per sex.
                    var portraitNo = GenerateStudentPortraitNo(sex);

                    StudentInfo studentInfo = new StudentInfo(studentRank, portraitNo, name, sex, studentQualityList);
                    StudentList.Add(studentInfo);
                }
            }
            else
            {
                // Reached once a named student exists; builds an ordinary student the same way as
                // the branch above.
                var studentRank = studentRankList[i];
                var rankLevel = GetRandomQualityLevelList(studentRank);
                List<StudentQuality> studentQualityList = new List<StudentQuality>();
                foreach (var level in rankLevel)
                {
                    studentQualityList.Add(GetStudentQuality(level, studentQualityList));
                }

                if (PlayerPrefs.GetInt("三好学生", 0) != 0)
                {
                    bool hasThisQulity = false;
                    foreach (var studentQuality in studentQualityList)
                    {
                        if(studentQuality.QualityName=="三好学生"){hasThisQulity = true;}
                    }

                    if (!hasThisQulity)
                    {
                        studentQualityList.Add(GetStudentQualityByName("三好学生"));
                    }
                }

                var name = "";
                var sex = Sex.男;
                if (UnityEngine.Random.value < 0.5f)
                {
                    sex = Sex.女;
                    name = GenerateStudentName(Sex.女);
                }
                else
                {
                    sex = Sex.男;
                    name = GenerateStudentName(Sex.男);
                }

                var portraitNo = GenerateStudentPortraitNo(sex);

                StudentInfo studentInfo = new StudentInfo(studentRank, portraitNo, name, sex, studentQualityList);
                StudentList.Add(studentInfo);
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so numbers run from 1 to the constant minus
    /// one. It redraws while a student of the same sex already holds the number, and after 100
    /// redraws logs an error and keeps the last draw.
    /// </summary>
    private int GenerateStudentPortraitNo(Sex sex)
    {
        int portraitNo = UnityEngine.Random.Range(1, AllConst.学生肖像最大数量);
        int times = 0;
        while (CheckStudentPortraitNo(portraitNo, sex))
        {
            times++;
            portraitNo = UnityEngine.Random.Range(1, AllConst.学生肖像最大数量);
            if (times > 100)
            {
                Debug.LogError("无法跳出循环");
                break;
            }
        }

        return portraitNo;
    }

    /// <summary>
    /// True means taken: same number and same sex, so a boy and a girl may share a number.
    /// </summary>
    private bool CheckStudentPortraitNo(int i, Sex sex)
    {
        foreach (var studentInfo in StudentList)
        {
            if (i == studentInfo.PortraitNo && studentInfo.sex == sex)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Names come from a constant split on the full-width '；'. It redraws while any current student
    /// has the name, regardless of sex, and after 100 redraws logs an error and keeps a repeat.
    /// </summary>
    private string GenerateStudentName(Sex sex)
    {
        string[] studentNameList;
        if (sex.Equals(Sex.女))
        {
            studentNameList = AllConst.StudentGirlName.Split('；');
        }
        else
        {
            studentNameList = AllConst.StudentBoyName.Split('；');
        }
        var name = studentNameList[UnityEngine.Random.Range(0, studentNameList.Length)];
        var times = 0;
        while (CheckStudentName(name))
        {
            times++;
            name = studentNameList[UnityEngine.Random.Range(0, studentNameList.Length)];
            if (times > 100)
            {
                Debug.LogError("无法跳出循环");
                break;
            }
        }

        return name;
    }

    /// <summary>
    /// True when any student in the current class already has this exact name.
    /// </summary>
    private bool CheckStudentName(string temName)
    {
        foreach (var studentInfo in StudentList)
        {
            if (temName == studentInfo.StudentName)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// True means the type may still be added: 特殊 is never allowed, and a type already present
    /// blocks it. The parameter hides the QualityList field, so this checks the student's own list,
    /// not the full table.
    /// </summary>
    private bool CheckQualityType(StudentQualityType studentQualityType, List<StudentQuality> QualityList)
    {
        if (studentQualityType == StudentQualityType.特殊)
        {
            return false;
        }

        foreach (StudentQuality studentQuality in QualityList)
        {
            if (studentQualityType == studentQuality.qualityType)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Candidates are qualities at exactly level i whose type is still allowed for this student,
    /// excluding 三好学生, which is only added by name; one is picked uniformly. With no candidate it
    /// logs an error and returns null.
    /// </summary>
    private StudentQuality GetStudentQuality(int i, List<StudentQuality> ExistQualitise)
    {
        List<StudentQuality> existQualityList = new List<StudentQuality>();
        foreach (var item in QualityList)
        {
            if (item.Level == i && CheckQualityType(item.qualityType, ExistQualitise)&&item.QualityName!="三好学生")
            {
                existQualityList.Add(item);
            }
        }

        if (existQualityList.Count == 0)
        {
            Debug.LogError("找不到对象" + i);
            return null;
        }

        return existQualityList[UnityEngine.Random.Range(0, existQualityList.Count)];
    }

    /// <summary>
    /// Returns the first quality with exactly that name, or null.
    /// </summary>
    private StudentQuality GetStudentQualityByName(string StudentQualityName)
    {
        foreach (var studentQuality in QualityList)
        {
            if (studentQuality.QualityName == StudentQualityName)
            {
                return studentQuality;
            }
        }

        return null;
    }


    /// <summary>
    /// Rolls an integer from 0 to 99, stored in a float, against three fame-adjusted thresholds.
    /// Below the S threshold gives S, strictly between the S and A thresholds gives A, strictly
    /// between A and B gives B, and anything else, including a roll equal to a threshold, gives C.
    /// </summary>
    private StudentRank OldDeterminStudentRank()
    {
        float gainPer = UnityEngine.Random.Range(0, 100);
        float aPer = AllConst.初始招聘A学生概率 + Player.Instance.Fame * AllConst.单名声概率增加 * 0.7f;
        float bPer = AllConst.初始招聘B学生概率 + Player.Instance.Fame * AllConst.单名声概率增加;
        float ssPer = AllConst.初始招聘S学生概率 + Player.Instance.Fame * AllConst.单名声概率增加 * 0.5f;

        if (gainPer < ssPer)
        {
            return StudentRank.S;
        }
        else if (ssPer < gainPer && gainPer < aPer)
        {
            return StudentRank.A;
        }
        else if (aPer < gainPer && gainPer < bPer)
        {
            return StudentRank.B;
        }
        else
        {
            return StudentRank.C;
        }
    }

    /// <summary>
    /// Picks quality levels whose sum equals the rank's integer value. Rank value below 2 gives 1
    /// or 2 levels, 2 to 4 gives 2 or 3, and 5 and up gives exactly 3. Each level starts as a
    /// uniform draw from -2..3; then sweeps from the first entry shift levels by 1 toward the
    /// target, keeping each inside -2..3, until the sum matches.
    /// </summary>
    public List<int> GetRandomQualityLevelList(StudentRank studentRank)
    {
        int idealLevel = (int) studentRank;
        int qualityCount = 0;
        if (idealLevel < 2)
        {
            qualityCount = UnityEngine.Random.Range(1, 3);
        }
        else if (idealLevel < 5 && idealLevel >= 2)
        {
            qualityCount = UnityEngine.Random.Range(2, 4);
        }
        else
        {
            qualityCount = 3;
        }

        Debug.Log("studentRank" + studentRank + "QualityNum" + qualityCount);
        List<int> resultLevel = new List<int>();

        int totalResultLevel = 0;

        for (int i = 0; i < qualityCount; i++)
        {
            // With rank value 4 and draws [3,3], the sum is 6 and delta is 2; one sweep lowers
            // both to [2,2] and the sum becomes 4.
            int[] resultList = {3, 2, 1, 0, -1, -2};
            int itemReuslt = resultList[UnityEngine.Random.Range(0, resultList.Length)];
            totalResultLevel += itemReuslt;
            resultLevel.Add(itemReuslt);
        }

        int delta = totalResultLevel - idealLevel;
        int times = 0;
        // If the target cannot be reached with every level kept inside -2..3, the 100-sweep limit
        // ends the loop with an error log and the sum stays off target.
        while (delta != 0)
        {
            Debug.Log("Delta:" + delta);
            if (delta > 0)
            {
                for (int i = 0; i < resultLevel.Count; i++)
                {
                    if (resultLevel[i] > -2)
                    {
                        resultLevel[i]--;
                        delta--;
                        if (delta == 0)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < resultLevel.Count; i++)
                {
                    if (resultLevel[i] < 3)
                    {
                        resultLevel[i]++;
                        delta++;
                        if (delta == 0)
                        {
                            break;
                        }
                    }
                }
            }

            times++;
            if (times > 100)
            {
                Debug.LogError("无法跳出循环");
                break;
            }
        }

        return resultLevel;
    }

    /// <summary>
    /// Writes the morning snapshot. The class, clock, repair list, flags, course progress, player,
    /// inventory, letters, farm and characters go into one GameSaver, which is binary-serialized to
    /// gamesave.save under persistentDataPath, replacing any earlier file, and then the has-save
    /// key is set. Every type reachable from GameSaver must be serializable by BinaryFormatter. The
    /// separate statistics file is updated afterwards, but only if it already exists.
    /// </summary>
    public void MorningSave(bool countDay = true)
    {
        #region 数据保存

        GameSaver gameSaver = new GameSaver();
        gameSaver.saverPoint = SaverPoint.Morning;
        gameSaver.CurrentTeachingStudentList = new List<StudentInfo>();
        foreach (var studnetInfo in StudentList)
        {
            gameSaver.CurrentTeachingStudentList.Add(studnetInfo);
        }

        gameSaver.repairInfoList = repairInfoList;

        gameSaver.timeSystem = Timer;

        gameSaver.IsFirstTimeToFarm = IsFirstTimeToFarm;
        gameSaver.IsFirstTimeToCanteen = IsFirstTimeToCanteen;
        gameSaver.GameSettings = new List<GameSettings>();
        // Settings are stored by name so that LoadGame can look each one up with GetGameSetting.
        gameSaver.GameSettings.Add(new GameSettings("体力广告", isActionPointAdsAppear));
        gameSaver.GameSettings.Add(new GameSettings("种植广告", isFastGrowAdsAppear));
        gameSaver.GameSettings.Add(new GameSettings("今年获得物资了", IsGainGiftThisYear));

        gameSaver.CurrentYuwenCourse = ClassEventManager.Instance.CurrentYuwenCourse;
        gameSaver.CurrentShuxueCourse = ClassEventManager.Instance.CurrentShuxueCourse;
        gameSaver.CurrentYinyuCourse = ClassEventManager.Instance.CurrentYinyuCourse;
        gameSaver.CurrentCourse = ClassEventManager.Instance.CurrentCourse;
        gameSaver.FirstTimeCompleteCourse = ClassEventManager.Instance.FirstTimeCompleteCourse;
        gameSaver.FirstTimeToExam = ClassEventManager.Instance.FirstTimeToMiddleExam;
        gameSaver.知识Buff = ClassEventManager.Instance.知识Buff;
        gameSaver.ClassProgressAdd = ClassEventManager.Instance.ClassProgressAdd;
        gameSaver.examResults = ClassEventManager.Instance.examResults;
        gameSaver.studentMiddleExamList = ClassEventManager.Instance.studentMiddleExamResultList;
        gameSaver.studentMorningEventAndStudentSaverList = new List<StudentMorningEventAndStudentSaver>();
        gameSaver.IsShuxueCourseFinish = ClassEventManager.Instance.shuxueCourseFinish;
        gameSaver.IsYuwenCourseFinish = ClassEventManager.Instance.yuwenCourseFinish;
        gameSaver.IsYinyuCourseFinish = ClassEventManager.Instance.yinyuCourseFinish;
        gameSaver.RestProces = ClassEventManager.Instance.RestProcess;
        // Each morning event keeps only the student's name, since LoadGame reattaches events to
        // the restored students by name.
        foreach (var studentMorningEventAndStudent in ClassEventManager.Instance.StudentEventAndStudentList)
        {
            StudentMorningEventAndStudentSaver studentMorningEventAndStudentSaver =
                new StudentMorningEventAndStudentSaver(studentMorningEventAndStudent.LateEvent,
                    studentMorningEventAndStudent.HomeWorkEvent, studentMorningEventAndStudent.Student.StudentName,
                    studentMorningEventAndStudent.eventType);
            gameSaver.studentMorningEventAndStudentSaverList.Add(studentMorningEventAndStudentSaver);
        }


        gameSaver.PlayerName = Player.Instance.PlayerName;
        gameSaver.playerPropertyList = new List<PlayerProperty>();
        foreach (var playerproperty in Player.Instance.playerProperties)
        {
            gameSaver.playerPropertyList.Add(playerproperty);
        }

        gameSaver.ActionPoint = Player.Instance.ActionPoint;
        gameSaver.Money = Player.Instance.Money;
        gameSaver.Fame = Player.Instance.Fame;
        gameSaver.buffValue = Player.Instance.buffValue;

        gameSaver.MyINventoryList = new List<Inventory>();
        foreach (var inventory in InventoryManager.Instance.MyInventoryList)
        {
            gameSaver.MyINventoryList.Add(inventory);
        }

        gameSaver.letterCommander = DialogeManeger.Instance.letterCommander;
        gameSaver.TodayNoteList = new List<Node>();
        foreach (var node in DialogeManeger.Instance.TodayNoteList)
        {
            gameSaver.TodayNoteList.Add(node);
        }

        gameSaver.TodayLetterList = new List<Letter>();
        foreach (var todayletter in DialogeManeger.Instance.TodayLettersStack)
        {
            gameSaver.TodayLetterList.Add(todayletter);
        }

        gameSaver.farmVegetableSaverList = new List<FarmVegetableSaver>();
        foreach (var farmVegetable in FarmManager.Instance.farmVegetables)
        {
            FarmVegetableSaver farmVegetableSaver = new FarmVegetableSaver(farmVegetable.GrowDay,
                farmVegetable.TargetVegetable, farmVegetable.seed.GoodName, farmVegetable.CurrentHealth,
                farmVegetable.fertilizerEffect, farmVegetable.isFetilizered, farmVegetable.growStat,
                farmVegetable.PosNum);
            gameSaver.farmVegetableSaverList.Add(farmVegetableSaver);
        }

        gameSaver.TodayDelegateList = new List<CharacterDelegate>();
        foreach (var characterDelegate in CharacterManager.Instance.TodayDelegate)
        {
            gameSaver.TodayDelegateList.Add(characterDelegate);
        }

        gameSaver.characterSaverList = new List<CharacterSaver>();
        foreach (var character in CharacterManager.Instance.CharacterList)
        {
            // Only favorite characters keep their relationship and bond level; others are stored
            // with 0 for both plus their current state.
            if (character.IsFavorite)
            {
                CharacterSaver characterSaver = new CharacterSaver(character.GetCharacterName,
                    character.GetRelationship, character.CharacterFetters.CurrentLevel,
                    character.CurrentCharacterStat);

                gameSaver.characterSaverList.Add(characterSaver);
            }
            else
            {
                CharacterSaver characterSaver = new CharacterSaver(character.GetCharacterName, 0, 0,
                    character.CurrentCharacterStat);
                gameSaver.characterSaverList.Add(characterSaver);
            }
        }

        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing save, so only the latest snapshot is kept.
        FileStream file = File.Create(Application.persistentDataPath + "/gamesave.save");
        bf.Serialize(file, gameSaver);
        file.Close();
        Set有存档();

        #endregion

        if (File.Exists(Application.persistentDataPath + "/gamestatisticsave.save"))
        {
            BinaryFormatter bf2 = new BinaryFormatter();
            FileStream file2 = File.Open(Application.persistentDataPath + "/gamestatisticsave.save", FileMode.Open);
            GameStatisticSaver loadedStatisticSaver = (GameStatisticSaver) bf2.Deserialize(file2);
            file2.Close();
            // countDay false leaves TotalDay alone for re-saves on the same morning.
            if (countDay) loadedStatisticSaver.TotalDay++;
            // Money gained since the last save is moved into the total and the player's counter is
            // zeroed, so each amount is added once.
            loadedStatisticSaver.TotalMoneyGain += Player.Instance.MoneyGainStatistic;
            Player.Instance.MoneyGainStatistic = 0;
            // Each result falls into the first school bucket whose upper member it does not
            // exceed, which depends on the declaration order of the School enum; the list is
            // cleared afterwards so the same results are not tallied again.
            if (ClassEventManager.Instance.studentLastMiddleExamResultList.Count > 0)
            {
                foreach (var result in ClassEventManager.Instance.studentLastMiddleExamResultList)
                {
                    if (result.school == School.落榜)
                    {
                        loadedStatisticSaver.落榜++;
                    }
                    else if (result.school <= School.乡镇级重点中学)
                    {
                        loadedStatisticSaver.乡镇级中学++;
                    }
                    else if (result.school <= School.县级重点中学)
                    {
                        loadedStatisticSaver.县级中学++;
                    }
                    else if (result.school <= School.市级高级中学)
                    {
                        loadedStatisticSaver.市级中学++;
                    }
                    else if (result.school <= School.省级重点中学)
                    {
                        loadedStatisticSaver.省级中学++;
                    }
                    else
                    {
                        loadedStatisticSaver.全国级中学++;
                    }

                    if (result.Knowlege >loadedStatisticSaver.学生最高知识)
                    {
                        // The int cast drops any fractional part of the knowledge value.
                        loadedStatisticSaver.学生最高知识 = (int) result.Knowlege;
                    }

                    if (result.Grade > loadedStatisticSaver.中考最高分)
                    {
                        loadedStatisticSaver.中考最高分 = result.Grade;
                    }
                }

                ClassEventManager.Instance.studentLastMiddleExamResultList.Clear();
                // Graduates are counted as six per tallied batch, whatever the number of results
                // in the list.
                loadedStatisticSaver.GraduateStudent += 6;
            }

            BinaryFormatter bf3 = new BinaryFormatter();
            // The updated statistics replace the file that was just read.
            FileStream file3 = File.Create(Application.persistentDataPath + "/gamestatisticsave.save");
            bf3.Serialize(file3, loadedStatisticSaver);
            file3.Close();
        }
    }

    /// <summary>
    /// Writes the same snapshot as MorningSave but tagged AfterClass, so LoadGame restores into the
    /// after-class UI; it leaves the statistics file untouched.
    /// </summary>
    public void AfterClassSave()
    {
        #region 数据保存

        GameSaver gameSaver = new GameSaver();
        gameSaver.saverPoint = SaverPoint.AfterClass;
        gameSaver.CurrentTeachingStudentList = new List<StudentInfo>();
        foreach (var studnetInfo in StudentList)
        {
            gameSaver.CurrentTeachingStudentList.Add(studnetInfo);
        }

        gameSaver.repairInfoList = repairInfoList;

        gameSaver.timeSystem = Timer;

        gameSaver.IsFirstTimeToFarm = IsFirstTimeToFarm;
        gameSaver.IsFirstTimeToCanteen = IsFirstTimeToCanteen;
        gameSaver.GameSettings = new List<GameSettings>();
        gameSaver.GameSettings.Add(new GameSettings("体力广告", isActionPointAdsAppear));
        gameSaver.GameSettings.Add(new GameSettings("种植广告", isFastGrowAdsAppear));
        gameSaver.GameSettings.Add(new GameSettings("今年获得物资了", IsGainGiftThisYear));

        gameSaver.CurrentYuwenCourse = ClassEventManager.Instance.CurrentYuwenCourse;
        gameSaver.CurrentShuxueCourse = ClassEventManager.Instance.CurrentShuxueCourse;
        gameSaver.CurrentYinyuCourse = ClassEventManager.Instance.CurrentYinyuCourse;
        gameSaver.CurrentCourse = ClassEventManager.Instance.CurrentCourse;
        gameSaver.FirstTimeCompleteCourse = ClassEventManager.Instance.FirstTimeCompleteCourse;
        gameSaver.FirstTimeToExam = ClassEventManager.Instance.FirstTimeToMiddleExam;
        gameSaver.知识Buff = ClassEventManager.Instance.知识Buff;
        gameSaver.ClassProgressAdd = ClassEventManager.Instance.ClassProgressAdd;
        gameSaver.examResults = ClassEventManager.Instance.examResults;
        gameSaver.studentMiddleExamList = ClassEventManager.Instance.studentMiddleExamResultList;
        gameSaver.studentMorningEventAndStudentSaverList = new List<StudentMorningEventAndStudentSaver>();
        gameSaver.IsShuxueCourseFinish = ClassEventManager.Instance.shuxueCourseFinish;
        gameSaver.IsYuwenCourseFinish = ClassEventManager.Instance.yuwenCourseFinish;
        gameSaver.IsYinyuCourseFinish = ClassEventManager.Instance.yinyuCourseFinish;
        gameSaver.RestProces = ClassEventManager.Instance.RestProcess;
        foreach (var studentMorningEventAndStudent in ClassEventManager.Instance.StudentEventAndStudentList)
        {
            StudentMorningEventAndStudentSaver studentMorningEventAndStudentSaver =
                new StudentMorningEventAndStudentSaver(studentMorningEventAndStudent.LateEvent,
                    studentMorningEventAndStudent.HomeWorkEvent, studentMorningEventAndStudent.Student.StudentName,
                    studentMorningEventAndStudent.eventType);
            gameSaver.studentMorningEventAndStudentSaverList.Add(studentMorningEventAndStudentSaver);
        }


        gameSaver.PlayerName = Player.Instance.PlayerName;
        gameSaver.playerPropertyList = new List<PlayerProperty>();
        foreach (var playerproperty in Player.Instance.playerProperties)
        {
            gameSaver.playerPropertyList.Add(playerproperty);
        }

        gameSaver.ActionPoint = Player.Instance.ActionPoint;
        gameSaver.Money = Player.Instance.Money;
        gameSaver.Fame = Player.Instance.Fame;
        gameSaver.buffValue = Player.Instance.buffValue;

        gameSaver.MyINventoryList = new List<Inventory>();
        foreach (var inventory in InventoryManager.Instance.MyInventoryList)
        {
            gameSaver.MyINventoryList.Add(inventory);
        }

        gameSaver.letterCommander = DialogeManeger.Instance.letterCommander;
        gameSaver.TodayNoteList = new List<Node>();
        foreach (var node in DialogeManeger.Instance.TodayNoteList)
        {
            gameSaver.TodayNoteList.Add(node);
        }

        gameSaver.TodayLetterList = new List<Letter>();
        foreach (var todayletter in DialogeManeger.Instance.TodayLettersStack)
        {
            gameSaver.TodayLetterList.Add(todayletter);
        }

        gameSaver.farmVegetableSaverList = new List<FarmVegetableSaver>();
        foreach (var farmVegetable in FarmManager.Instance.farmVegetables)
        {
            FarmVegetableSaver farmVegetableSaver = new FarmVegetableSaver(farmVegetable.GrowDay,
                farmVegetable.TargetVegetable, farmVegetable.seed.GoodName, farmVegetable.CurrentHealth,
                farmVegetable.fertilizerEffect, farmVegetable.isFetilizered, farmVegetable.growStat,
                farmVegetable.PosNum);
            gameSaver.farmVegetableSaverList.Add(farmVegetableSaver);
        }

        gameSaver.TodayDelegateList = new List<CharacterDelegate>();
        foreach (var characterDelegate in CharacterManager.Instance.TodayDelegate)
        {
            gameSaver.TodayDelegateList.Add(characterDelegate);
        }

        gameSaver.characterSaverList = new List<CharacterSaver>();
        foreach (var character in CharacterManager.Instance.CharacterList)
        {
            if (character.IsFavorite)
            {
                CharacterSaver characterSaver = new CharacterSaver(character.GetCharacterName,
                    character.GetRelationship, character.CharacterFetters.CurrentLevel,
                    character.CurrentCharacterStat);

                gameSaver.characterSaverList.Add(characterSaver);
            }
            else
            {
                CharacterSaver characterSaver = new CharacterSaver(character.GetCharacterName, 0, 0,
                    character.CurrentCharacterStat);
                gameSaver.characterSaverList.Add(characterSaver);
            }
        }

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/gamesave.save");
        bf.Serialize(file, gameSaver);
        file.Close();
        Set有存档();

        #endregion
    }

    /// <summary>
    /// Check有存档 reads this key; the save file itself is not examined there.
    /// </summary>
    public static void Set有存档()
    {
        PlayerPrefs.SetInt("有存档1", 1);
    }

    /// <summary>
    /// Clears the has-save key and, when 乡村支教 is nonzero, sets it back to 1, so CheckEverYearGift
    /// pays its money again in the next game.
    /// </summary>
    public static void Cancel有存档()
    {
        PlayerPrefs.SetInt("有存档1", 0);
        if (PlayerPrefs.GetInt("乡村支教", 0) != 0)
        {
            PlayerPrefs.SetInt("乡村支教", 1);
        }
    }

    /// <summary>
    /// Only the exact value 1 counts as having a save.
    /// </summary>
    public static bool Check有存档()
    {
        if (PlayerPrefs.GetInt("有存档1", 0) == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the stored value for the name, or true when the name is missing or the list is null,
    /// because foreach over null throws and the catch returns true. A missing 今年获得物资了 entry
    /// therefore loads as already gifted.
    /// </summary>
    private bool GetGameSetting(List<GameSettings> gameSettings, string SettingName)
    {
        try
        {
            foreach (var gameSetting in gameSettings)
            {
                if (gameSetting.SettingName == SettingName)
                {
                    return gameSetting.SettingBool;
                }
            }

            return true;
        }
        catch (Exception)
        {
            return true;
        }
    }


    /// <summary>
    /// Restores what MorningSave or AfterClassSave wrote into this manager and the other
    /// singletons, then rebuilds the scene for the saved point. Without a save file it falls back
    /// to NewGame.
    /// </summary>
    public void LoadGame()
    {
        #region 数据读取

        if (File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            GameSaver loadedGameSaver;
            using (FileStream file = File.Open(Application.persistentDataPath + "/gamesave.save", FileMode.Open))
                loadedGameSaver = (GameSaver) bf.Deserialize(file);
            // The students generated during GameInit are replaced by the saved ones here.
            StudentList.Clear();
            foreach (var studentInfo in loadedGameSaver.CurrentTeachingStudentList)
            {
                StudentList.Add(studentInfo);
            }

            Timer = loadedGameSaver.timeSystem;
            repairInfoList = loadedGameSaver.repairInfoList;
            IsFirstTimeToFarm = loadedGameSaver.IsFirstTimeToFarm;
            IsFirstTimeToCanteen = loadedGameSaver.IsFirstTimeToCanteen;
            isActionPointAdsAppear = GetGameSetting(loadedGameSaver.GameSettings, "体力广告");
            isFastGrowAdsAppear = GetGameSetting(loadedGameSaver.GameSettings, "种植广告");
            IsGainGiftThisYear = GetGameSetting(loadedGameSaver.GameSettings, "今年获得物资了");

            ClassEventManager.Instance.CurrentYuwenCourse = loadedGameSaver.CurrentYuwenCourse;
            ClassEventManager.Instance.CurrentShuxueCourse = loadedGameSaver.CurrentShuxueCourse;
            ClassEventManager.Instance.CurrentYinyuCourse = loadedGameSaver.CurrentYinyuCourse;
            ClassEventManager.Instance.CurrentCourse = loadedGameSaver.CurrentCourse;
            ClassEventManager.Instance.FirstTimeCompleteCourse = loadedGameSaver.FirstTimeCompleteCourse;
            ClassEventManager.Instance.FirstTimeToMiddleExam = loadedGameSaver.FirstTimeToExam;
            ClassEventManager.Instance.知识Buff = loadedGameSaver.知识Buff;
            ClassEventManager.Instance.ClassProgressAdd = loadedGameSaver.ClassProgressAdd;
            ClassEventManager.Instance.examResults = loadedGameSaver.examResults;
            ClassEventManager.Instance.studentMiddleExamResultList = loadedGameSaver.studentMiddleExamList;
            // Morning events are rebuilt against the restored students by name; with no match an
            // event keeps a null student, and with duplicate names the last match wins.
            ClassEventManager.Instance.StudentEventAndStudentList.Clear();
            ClassEventManager.Instance.shuxueCourseFinish = loadedGameSaver.IsShuxueCourseFinish;
            ClassEventManager.Instance.yuwenCourseFinish = loadedGameSaver.IsYuwenCourseFinish;
            ClassEventManager.Instance.yinyuCourseFinish = loadedGameSaver.IsYinyuCourseFinish;
            ClassEventManager.Instance.RestProcess = loadedGameSaver.RestProces;
            foreach (var studentMorningEventAndStudent in loadedGameSaver.studentMorningEventAndStudentSaverList)
            {
                StudentInfo temstudentInfo = null;
                foreach (var studentInfo in StudentList)
                {
                    if (studentInfo.StudentName == studentMorningEventAndStudent.StudentName)
                    {
                        temstudentInfo = studentInfo;
                    }
                }

                StudentMorningEventAndStudent studentMorningEventAndStudentSaver =
                    new StudentMorningEventAndStudent(studentMorningEventAndStudent.eventType,
                        studentMorningEventAndStudent.LateEvent, studentMorningEventAndStudent.HomeWorkEvent,
                        temstudentInfo);
                ClassEventManager.Instance.StudentEventAndStudentList.Add(studentMorningEventAndStudentSaver);
            }

            Player.Instance.PlayerName = loadedGameSaver.PlayerName;
            Player.Instance.playerProperties = loadedGameSaver.playerPropertyList;
            Player.Instance.ActionPoint = loadedGameSaver.ActionPoint;
            Player.Instance.Money = loadedGameSaver.Money;
            Player.Instance.Fame = loadedGameSaver.Fame;
            Player.Instance.buffValue = loadedGameSaver.buffValue;
            InventoryManager.Instance.MyInventoryList = loadedGameSaver.MyINventoryList;
            DialogeManeger.Instance.letterCommander = loadedGameSaver.letterCommander;
            DialogeManeger.Instance.TodayNoteList = loadedGameSaver.TodayNoteList;
            DialogeManeger.Instance.TodayLettersStack.Clear();
            foreach (var letter in loadedGameSaver.TodayLetterList)
            {
                DialogeManeger.Instance.TodayLettersStack.Push(letter);
            }

            // Farm plots are rebuilt from their saver records rather than restored as objects.
            FarmManager.Instance.farmVegetables.Clear();
            foreach (var farmVegetable in loadedGameSaver.farmVegetableSaverList)
            {
                FarmVegetable farmVegetableItem = new FarmVegetable(farmVegetable);
                FarmManager.Instance.farmVegetables.Add(farmVegetableItem);
            }

            CharacterManager.Instance.TodayDelegate = loadedGameSaver.TodayDelegateList;
            // CharacterList must already be filled, which GameInit's LoadCharacter provides;
            // characters with no saved entry keep whatever state they already had.
            foreach (var character in CharacterManager.Instance.CharacterList)
            {
                foreach (var characterSaver in loadedGameSaver.characterSaverList)
                {
                    
                    if (character.GetCharacterName == characterSaver.CharacterName)
                    {
                        character.LoadCharacter(characterSaver);
                    }
                }
            }

            // A morning save on a holiday time process reopens in the office with the ordinary
            // morning UI; on other days it uses the office-morning setup. Either way the gift
            // check runs once the day panel closes.
            if (loadedGameSaver.saverPoint.Equals(SaverPoint.Morning))
            {
                if (Timer.GetCurrentDayTimeProcess() == TimeProcess.假期第一天 ||
                    Timer.GetCurrentDayTimeProcess() == TimeProcess.假期最后一天 ||
                    Timer.GetCurrentDayTimeProcess() == TimeProcess.假期普通日子)
                {
                    GameSceanManager.Instance.MovePlaceImmidiatly("办公室");
                    UIPanelManager.Instantce.SetNormalMorning();
                    UIPanelManager.Instantce.ShowDayInformPanel("好像梦到自己是手机里的人，好神奇啊。。。；等等。。手机到底是个啥呢？真奇怪的名字。", () =>
                    {
                        CheckEverYearGift(SaverPoint.Morning);
                    });
                }
                else
                {
                    GameSceanManager.Instance.MoveToMorningOffice();
                    UIPanelManager.Instantce.SetOfficeMorning();
                    UIPanelManager.Instantce.ShowDayInformPanel("好像梦到自己是手机里的人，好神奇啊。。。；等等。。手机到底是个啥呢？真奇怪的名字。", () =>
                    {
                        CheckEverYearGift(SaverPoint.Morning);
                    });
                }

                // The action-point ad button starts hidden after a load until SetActionAdsBtn
                // shows it.
                ActionPointAdsBtn.SetActive(false);
            }
            else if (loadedGameSaver.saverPoint == SaverPoint.AfterClass)
            {
                // An after-class save reopens directly in the after-class UI, with no day panel or
                // gift check.
                UIPanelManager.Instantce.SetAfterClassLoad();
                //放学后
                ActionPointAdsBtn.SetActive(false);
            }
        }
        else
        {
            NewGame();
        }

        #endregion
    }


    /// <summary>
    /// Only shows the button, and only when the flag allows; ResetAdsInfo, AdsIsShown and LoadGame
    /// hide it.
    /// </summary>
    public void SetActionAdsBtn()
    {
        Debug.Log("isActionPointAdsAppear" + isActionPointAdsAppear);
        if (isActionPointAdsAppear)
        {
            ActionPointAdsBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Runs after the clock has advanced, so Timer.Day is the new day: the growth ad returns on
    /// days 1 and 5 and the action-point ad on days 1, 4 and 7. Flags that are already true stay
    /// true, and the button stays hidden until SetActionAdsBtn is called.
    /// </summary>
    private void ResetAdsInfo()
    {
        if (Timer.Day == 1 || Timer.Day == 5)
        {
            isFastGrowAdsAppear = true;
        }

        if (Timer.Day == 1 || Timer.Day == 4 || Timer.Day == 7)
        {
            isActionPointAdsAppear = true;
        }

        Debug.Log("isActionPointAdsAppear" + isActionPointAdsAppear);
        ActionPointAdsBtn.SetActive(false);
    }

    /// <summary>
    /// Marks an ad reward as used and tells the player about it.
    /// </summary>
    public void AdsIsShown(AdsType adsType)
    {
        switch (adsType)
        {
            case AdsType.获得体力:
                isActionPointAdsAppear = false;
                ActionPointAdsBtn.SetActive(false);
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "突然感觉腰也不酸了腿也不麻了，上楼忒有劲了。；（获得50点体力）", "我");
                break;
            // The figure in the message is 3 × (5 + the whole part of the growth buff); a buff of
            // 2.7 gives 3 × 7 = 21. Only the message is built in this method.
            case AdsType.获得生长值:
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "一眨眼发现菜地里的菜好像长高了一些，不会吧。；（农作物的生长值增加了" +
                                                                   3 * (5 + (int) Player.Instance.buffValue.作物自然生长量) +
                                                                   "点）", "我");
                isFastGrowAdsAppear = false;
                break;
            // The fish flag is cleared without showing a message.
            case AdsType.直接获得鱼:
            {
                IsGainFishByAdsToday = false;
            }
                break;
        }
    }

    /// <summary>
    /// Fades to black, then loads the main scene asynchronously with activation held back. Unity
    /// reports progress only up to 0.9 while activation is held, so the first loop waits for that
    /// point while a counter climbs one step per frame toward the reported percentage. The counter
    /// then runs on to 100 before the scene activates, so the wait lasts at least 100 frames.
    /// </summary>
    IEnumerator Load()
    {
        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));
        int nDisPlayProgress = 0;
        float progress = 0;
        AsyncOperation async = SceneManager.LoadSceneAsync("02-Main");
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            progress = (int) (async.progress * 100);
            while (nDisPlayProgress < progress)
            {
                ++nDisPlayProgress;
                yield return new WaitForEndOfFrame();
            }

            yield return null;
        }

        progress = 100;
        while (nDisPlayProgress < progress)
        {
            ++nDisPlayProgress;
            yield return new WaitForEndOfFrame();
        }

        async.allowSceneActivation = true;
    }
    
    /// <summary>
    /// Clears the has-save key before reloading, so Check有存档 reports no save after the reload; the
    /// save file itself stays on disk.
    /// </summary>
    public void RestartGame()
    {
        Cancel有存档();
        StartCoroutine(Load());
    }
}
