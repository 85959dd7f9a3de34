/*
 * Acts as the scene's UI hub: a MonoBehaviour singleton that holds prefab references for each
 * panel, creates them under its own transform (or under AbovePanel and AboveCover for overlays)
 * and tells each new instance to show itself. Most scene changes use one transition pattern: run
 * beforeAction, fade the BlackCover in, run action (usually DestroyAllPanel plus creating the next
 * panel), hold, fade out, then run afterAction. One transition variant pauses for a player click,
 * using the ClickerContinueIsReady and waitForClick flags that Update sets. Game state is changed
 * through other singletons such as GameManager, Player, InventoryManager and ClassEventManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelManager : MonoBehaviour
{
    /// <summary>
    /// Prefab references assigned in the Inspector. Each Show, Open or Beggin method instantiates a
    /// fresh copy, so calling the same method twice leaves two instances until something destroys
    /// them.
    /// </summary>
    public StudentInfoPanel StudentInfoPanelPrefabs;
    public InClassPanel ClassPanelPrefabs;
    public SelectStduentPanel selectStduentPanelPrefabs;
    public ChattingWithStudentPanel ChattingWithStudentPanelPrefabs;
    public Text MessageTextPrefabs;
    public CanteenPanelDisplay CanteenPanelDisplayPrefabs;
    public MapPanel MapPanelPrefabs;
    public InventoryDisplay InventoryDisplayPrefabs;
    /// <summary>
    /// TestClassOverPanel is used only by DoShowTestClassOverPanel, while ClassOverPanelPrefabs
    /// (same type) is used only by ShowReviewOverPanel.
    /// </summary>
    public ClassOverPanel TestClassOverPanel;
    public NewBeforeClass NewBeforeClassPrefabs;
    public AfterClass AfterClassPrefabs;
    public ShowDayInformPanel showDayInformPanelPrefabs;
    public TextShower TextShowerPrefabs;
    public LetterPanel letterPanelPrefabs;
    public ExamPanel ExamPanelPrefabs;
    public GoForExam GoForExamPrefas;
    public GraduatePanel graduatePanelPrefabs;
    public SelectOneTypeGoodPanel selectOneTypeGoodPanelPrefabs;
    public ClassOverPanel ClassOverPanelPrefabs;
    public FarmPanel FarmPanelPrefabs;
    public SingleStudentDetailDisplay detailDisplayPrefabs;
    public SkillPanel SkillPanelPrefabs;
    public FishingPanel fishingPanelPrefabs;
    public NotePanel notePanelPrefabs;
    /// <summary>
    /// begginingInduction and inductionPanel are prefabs like the fields above;
    /// ShowBegginingInduction and ShowInductionPanel instantiate them.
    /// </summary>
    public ShowStudentAtBegginingPanel begginingInduction;
    public InductionPanel inductionPanel;
    public RepairSchoolPanel RepairPanelPrefabs;
    public SettingPanel SettingPanelPrefabs;
    public EveryearRewardPanel everyearRewardPanel;
    public ExchangePanel InGameExchangePanel;
    public MakePopCornPanel MakePopCornPanelPrefabs;
    public DayEndPanel dayEndPanelPrefabs;
    public InventoryPanel InventoryPanelPrefabs;
    public GraduateStudentPanel graduateStudentPanel;
    /// <summary>
    /// Static access point set in Awake; the first instance to wake keeps it, and later instances
    /// neither replace it nor get destroyed.
    /// </summary>
    public static UIPanelManager Instantce;
    /// <summary>
    /// NormalUI is the HUD that SetAfterClassLoad hides and ShowTheRestNormalUI fades back in;
    /// BottemLeft is toggled separately by the morning setup methods.
    /// </summary>
    public GameObject NormalUI;
    /// <summary>
    /// Overlay parents: some panels are created here instead of under this transform;
    /// DestroyAllPanel only walks this transform's direct children.
    /// </summary>
    public Transform AbovePanel;
    public Transform AboveCover;
    public GameObject BottemLeft;
    /// <summary>
    /// Click gate: while ClickerContinueIsReady is true, Update turns a left click into
    /// waitForClick; DoLongTimeActivityAndShowCondition opens the gate, waits for the flag and then
    /// resets both.
    /// </summary>
    private bool ClickerContinueIsReady = false;
    private bool waitForClick = false;
    /// <summary>
    /// Cover used by most transitions here: its Show* coroutines darken the screen, and
    /// uIAnimation.FadeOut reveals it again.
    /// </summary>
    public BlackCover BlackCover;
    public UIAnimation EndDayCover;
    /// <summary>
    /// Claims the static Instantce only if no other manager has claimed it yet.
    /// </summary>
    private void Awake()
    {
        if (Instantce == null)
        {
             Instantce = this;
        }

    }
    /// <summary>
    /// Checks the mouse only while the gate is open. A click made before the gate opens is not
    /// stored, so the player must click after the prompt appears.
    /// </summary>
    private void Update()
    {
        if(ClickerContinueIsReady==true)
        {   
            if(Input.GetMouseButtonDown(0))
            {
                waitForClick=true;
            }
        }
    }
    /// <summary>
    /// Creates the day-end panel under this transform and lets it show itself; no fade or cleanup
    /// happens here.
    /// </summary>
    public void ShowDayEndPanel()
    {DayEndPanel TemDayEndPanel= UnityEngine.Object.Instantiate(dayEndPanelPrefabs,this.transform);
        TemDayEndPanel.ShowThis();

    }
    /// <summary>
    /// Office mornings hide the bottom-left controls; SetNormalMorning shows them again.
    /// </summary>
    public void SetOfficeMorning()
    {
        BottemLeft.SetActive(false);

        
    }
    public void SetNormalMorning()
    {
        BottemLeft.SetActive(true);

    } 
    /// <summary>
    /// Sets up the after-class state at once, with no fade. It hides both HUD parts, moves the
    /// scene to "教室早晨", creates AfterClass and calls SetAfterClass before ShowLoadGame.
    /// </summary>
    public void SetAfterClassLoad()
    {
        NormalUI.SetActive(false);    
        BottemLeft.SetActive(false);

        GameSceanManager.Instance.MovePlaceImmidiatly("教室早晨");
        AfterClass afterClass = UnityEngine.Object.Instantiate(AfterClassPrefabs,transform);
        afterClass.SetAfterClass();
        afterClass.ShowLoadGame();
           
    }         
    /// <summary>
    /// Creates the before-class panel and starts it; existing panels are not cleared first.
    /// </summary>
    public void SetClassMorningUI()
    {
        
        NewBeforeClass newbeforeClass=UnityEngine.Object.Instantiate(NewBeforeClassPrefabs,transform);
        newbeforeClass.ShowNewBeforeClass();
    }    
    public void CloseClassMorningUI()
    {
    }
    /// <summary>
    /// Starts a lesson. While the screen is black, all panels are destroyed. Only after the
    /// fade-out finishes is the class panel created and its seating coroutine started.
    /// </summary>
    public void NewClassBeggin()
    {
        LongTimeActivity
        (
            null,
            ()=>
            {
                DestroyAllPanel();
            },
            ()=>
            {      
                InClassPanel classPanel=UnityEngine.Object.Instantiate(ClassPanelPrefabs,transform);
                // The coroutine runs on this manager, not on the panel, so it is tied to this
                // object's lifetime.
                StartCoroutine(classPanel.DoShowStudentSit());

            }
        );
        
    }
    /// <summary>
    /// Same flow as NewClassBeggin, but the new class panel runs ReviewBeggin with the chosen
    /// course type instead of the seating sequence.
    /// </summary>
    public void ReviewBeggin(SelectCourseType selectCourseType)
    {
        LongTimeActivity
        (
            null,
            ()=>
            {
                DestroyAllPanel();
            },
            ()=>
            {
                InClassPanel classPanel=UnityEngine.Object.Instantiate(ClassPanelPrefabs,transform);
                StartCoroutine(classPanel.ReviewBeggin(selectCourseType));
            }
        );
        
    }
    /// <summary>
    /// Creates the skill panel and shows it; existing panels stay.
    /// </summary>
    public void ShowSkillPanel()
    {
        SkillPanel TemskillPanel= UnityEngine.Object.Instantiate(SkillPanelPrefabs,this.transform); 
        TemskillPanel.ShowThis();     
    }
    /// <summary>
    /// Fire-and-forget wrapper: callers that need to wait for the results panel can yield
    /// DoShowTestClassOverPanel directly.
    /// </summary>
    public void ShowTestClassOverPanel(List<TestStudentValue> testStudentValues)
    {
       
        
        StartCoroutine(DoShowTestClassOverPanel(testStudentValues));
    }
    /// <summary>
    /// Finishes only after the panel's SetTestClassOverPanel coroutine completes, because the
    /// nested StartCoroutine is yielded.
    /// </summary>
    public IEnumerator DoShowTestClassOverPanel(List<TestStudentValue> testStudentValues)
    {
        ClassOverPanel classOverPanel= UnityEngine.Object.Instantiate(TestClassOverPanel,this.transform);

        yield return StartCoroutine(classOverPanel.SetTestClassOverPanel(testStudentValues));

    }
    /// <summary>
    /// Ends a class and starts the after-class options screen through DoClassOver.
    /// </summary>
    public void CLassOver()
    {
       
       
        StartCoroutine(DoClassOver());

    }
    /// <summary>
    /// Darkens over 0.4 s with the cover owned by GameManager, not this class's BlackCover field.
    /// It then swaps the panels while black and fades that same cover out. The options appear only
    /// after the screen is visible.
    /// </summary>
    private IEnumerator DoClassOver()
    {
        
        yield return StartCoroutine(GameManager.Instance.BlackCover.ShowNomalBlackCover(0.4f));
        DestroyAllPanel();

        AfterClass afterClass = UnityEngine.Object.Instantiate(AfterClassPrefabs,this.transform);

        afterClass.SetAfterClass();

        
        
        yield return StartCoroutine(GameManager.Instance.BlackCover.uIAnimation.FadeOut(0.4f));

        afterClass.ShowOptions();
    }
    /// <summary>
    /// Goes backwards because DestroyImmediate removes a child from the hierarchy at once and
    /// shifts later indices. With 3 children it destroys index 2, then 1, then 0; a forward loop
    /// would skip children. Anything created after this call in the same step survives.
    /// </summary>
    public void DestroyAllPanel()
    {
        for(int i=transform.childCount-1;i>=0;i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Unlike DestroyAllPanel, this lets each IUIPanelOperater close itself through
    /// CloseAndDestroy. This GetComponentsInChildren overload searches this object and its active
    /// descendants at any depth, not only direct children.
    /// </summary>
    public void ClosetAndDestroyAllPanel()
    {
        IUIPanelOperater[] OperatePanelsTem= GetComponentsInChildren<IUIPanelOperater>();
        for (int i = OperatePanelsTem.Length - 1; i >= 0; i--)
        {
            OperatePanelsTem[i].CloseAndDestroy();
        }
    }
    /// <summary>
    /// Restores the HUD after an activity. The normal path fades NormalUI in through its
    /// UIAnimation. If anything in the try block throws, for example when NormalUI has no
    /// UIAnimation, the catch block turns NormalUI on directly without animation. Both paths
    /// refresh the ads button.
    /// </summary>
    public void ShowTheRestNormalUI()
    {
        try
        {
            BottemLeft.gameObject.SetActive(true);
            StartCoroutine(NormalUI.GetComponent<UIAnimation>().FadeIn(0.5f));
            GameManager.Instance.SetActionAdsBtn();
        }
        catch(System.Exception)
        {
            BottemLeft.gameObject.SetActive(true); 
            NormalUI.gameObject.SetActive(true); 
            GameManager.Instance.SetActionAdsBtn();
        } 
    }

    /// <summary>
    /// Student list overlay: created under AbovePanel, filled, then animated in by its ShowUp
    /// coroutine run on this manager.
    /// </summary>
    public void OpenStudentInfoPanel()
    {
        StudentInfoPanel TemPanel = UnityEngine.Object.Instantiate(StudentInfoPanelPrefabs,AbovePanel);
        TemPanel.SetStudentInfoPanel();
        StartCoroutine(TemPanel.ShowUp());   
    }
    /// <summary>
    /// Opens the detail view for one student as an overlay under AbovePanel.
    /// </summary>
    public void ShowSingleStudentDetail(StudentInfo studentInfo)
    {
        SingleStudentDetailDisplay TemSingleStudentDetailDisplay = UnityEngine.Object.Instantiate(detailDisplayPrefabs,AbovePanel);
        TemSingleStudentDetailDisplay.ShowSingleStudent(studentInfo);    
    }
    /// <summary>
    /// Starts the transition and returns at once, so code after the call runs before the screen has
    /// even darkened. Put follow-up work in afterAction, or yield DoLongTimeActivity to wait.
    /// </summary>
    public void LongTimeActivity(System.Action beforeAction,System.Action action,System.Action afterAction)
    {
        StartCoroutine(
            DoLongTimeActivity(beforeAction, action, afterAction));
    }
    /// <summary>
    /// Order: beforeAction while the screen is still visible, then a 0.5 fade-in, then action while
    /// fully black, then a 0.3 s hold, then a 0.5 fade-out, then afterAction. Any null callback is
    /// skipped.
    /// </summary>
    public IEnumerator DoLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));

        if (action != null)
        {
            action();
        }

        yield return new WaitForSeconds(0.3f);
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        // afterAction runs only once the cover has finished fading out, so dialogue or HUD shown
        // here is visible.
        if (afterAction != null)
        {
            afterAction();
        }
    }
    /// <summary>
    /// Three-argument form: a call that adds a float as the fourth argument binds instead to the
    /// overload that defaults the cover to 普通.
    /// </summary>
    public void VeryLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction)
    {
        StartCoroutine(
            VeryDoLongTimeActivity(beforeAction, action, afterAction));
    }
    /// <summary>
    /// Same order as DoLongTimeActivity; the only difference is a 1 s hold instead of 0.3 s.
    /// </summary>
    public IEnumerator VeryDoLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));

        if (action != null)
        {
            action();
        }

        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        if (afterAction != null)
        {
            afterAction();
        }
    }
    /// <summary>
    /// Fire-and-forget wrapper for a transition that lists per-student outcome lines on the cover
    /// and then waits for a click.
    /// </summary>
    public void LongTimeActivityAndShowCondition(System.Action beforeAction, System.Action action, System.Action afterAction,List<OneSentenceEventStr> OneSentenceEventStrLIst,BlackCoverType blackCoverType)
    {
        StartCoroutine(
            DoLongTimeActivityAndShowCondition(beforeAction, action, afterAction,OneSentenceEventStrLIst,blackCoverType));
    }
    /// <summary>
    /// The cover animation depends on blackCoverType. 步行 also plays a walking sound, and 日夜交替 also
    /// starts the "夜晚" music. 中考日 and 课外运动 use the same ShowNightToDay animation without music. Any
    /// other value, such as 文字, matches no case, so no cover is shown and the flow moves straight
    /// to action.
    /// </summary>
    private IEnumerator DoLongTimeActivityAndShowCondition(System.Action beforeAction, System.Action action, System.Action afterAction,List<OneSentenceEventStr> OneSentenceEventStrLIst,BlackCoverType blackCoverType)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        switch (blackCoverType)
        {
            case BlackCoverType.普通:
                {          
        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));
                }
                break;
            case BlackCoverType.步行:
                {
                    SoundManager.Instance.PlaySound("走路声",0.8f);
        yield return StartCoroutine(BlackCover.ShowMoveToOuside(0.5f));
                }
                break;
            case BlackCoverType.讲解:
                {
        yield return StartCoroutine(BlackCover.Showjiangjie(0.5f));
                }
                break;
                case BlackCoverType.小测验:
                {
        yield return StartCoroutine(BlackCover.ShowSmallExam(0.5f));
                }
                break;
                case BlackCoverType.日夜交替:
                {
                    SoundManager.Instance.MusicBeggin("夜晚",1f);
        yield return StartCoroutine(BlackCover.ShowNightToDay(0.5f));
                }
                break;
                 case BlackCoverType.中考日:
                {
        yield return StartCoroutine(BlackCover.ShowNightToDay(0.5f));
                }
                break;
                case BlackCoverType.课外运动:
                {
        yield return StartCoroutine(BlackCover.ShowNightToDay(0.5f));
                }
                break;

        }
        

        if (action != null)
        {
            action();
        }

        // Fills the cover's text slots in order, one entry per slot, each 0.5 s apart. With 3
        // entries and 5 slots, 3 lines appear over 1.5 s and the loop stops on the count check.
        // With more entries than slots, the extra entries are dropped. The check runs after a slot
        // is filled, so the list needs at least one entry whenever slots exist.
        int Count=0;
        foreach(Text conditionText in BlackCover.StudentConditionText)
        {
            conditionText.text=OneSentenceEventStrLIst[Count].Str;
            // The event type picks the tint: 一般 near-white, 坏 reddish, 好 greenish. Any other type
            // keeps the slot's current colour.
            switch (OneSentenceEventStrLIst[Count].eventType)
            {
                case EventType.一般:
                {
                    conditionText.color=new Color(0.9411f,0.9411f,0.9411f,1f);
                }
                break;
                case EventType.坏:
                {
                    conditionText.color=new Color(1f,0.7216981f,0.7216981f,1f);
                }
                break;
                case EventType.好:
                {
                    conditionText.color=new Color(0.8079515f,1f,0.7877358f,1f);
                }
                break;

            } 
            SoundManager.Instance.PlayTapSound();
            conditionText.gameObject.SetActive(true); 
            yield return new WaitForSeconds(0.5f);

            Count++;
            if(Count>=OneSentenceEventStrLIst.Count)
            {
                break;
            }
        }

        // Shows the continue prompt and opens the click gate. The loop then polls each frame until
        // Update records a click. Both flags are reset before the fade, so the next transition
        // starts clean.
        BlackCover.ClickContinue.SetActive(true);
        ClickerContinueIsReady=true;

        while(!waitForClick)
        {
            yield return null;
        }
        waitForClick=false;
        ClickerContinueIsReady=false;
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        
        if (afterAction != null)
        {
            afterAction();
        }
    }


    /// <summary>
    /// Full-control form: custom hold time, cover type and the text for the 文字 cover.
    /// </summary>
    public void VeryLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction,float WaittingTime,BlackCoverType blackCoverType,string ShowText)
    {
        StartCoroutine(
            VeryDoLongTimeActivity(beforeAction, action, afterAction,WaittingTime,blackCoverType,ShowText));
    }
    /// <summary>
    /// Only the 文字 case uses ShowText, passing it to ShowOnlyTextBlackCover; other cover types
    /// ignore it. Types with no case here (日夜交替, 中考日, 课外运动) skip the cover, and the flow continues
    /// straight to action.
    /// </summary>
    public IEnumerator VeryDoLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction,float WaittingTime,BlackCoverType blackCoverType,string ShowText)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        
        switch(blackCoverType)
        {
            case BlackCoverType.普通:
            {
                yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));
            }
            break;
            case BlackCoverType.步行:
            {
                yield return StartCoroutine(BlackCover.ShowMoveToOuside(0.5f));
            }
            break;
             case BlackCoverType.讲解:
            {
                yield return StartCoroutine(BlackCover.Showjiangjie(0.5f));
            }
            break;
            case BlackCoverType.小测验:
            {
                yield return StartCoroutine(BlackCover.ShowSmallExam(0.5f));
            }
            break;
            case BlackCoverType.文字:
            {
                   yield return StartCoroutine(BlackCover.ShowOnlyTextBlackCover(0.5f,ShowText));
            }
            break;
        }

        if (action != null)
        {
            action();
        }

       

        // The hold length comes from the caller; FinalExamSendStudentEnd, for example, passes 1 s.
        yield return new WaitForSeconds(WaittingTime);
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        
        if (afterAction != null)
        {
            afterAction();
        }
    }
    /// <summary>
    /// blackCoverType defaults to 普通, so VeryLongTimeActivity(a, b, c, 2f) gives a plain cover held
    /// for 2 s.
    /// </summary>
    public void VeryLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction,float WaittingTime,BlackCoverType blackCoverType = BlackCoverType.普通)
    {
        StartCoroutine(
            VeryDoLongTimeActivity(beforeAction, action, afterAction,WaittingTime,blackCoverType));
    }
    /// <summary>
    /// Same as the text overload but with no 文字 case, so passing 文字 here gives no cover at all.
    /// </summary>
    public IEnumerator VeryDoLongTimeActivity(System.Action beforeAction, System.Action action, System.Action afterAction,float WaittingTime,BlackCoverType blackCoverType)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        
        switch(blackCoverType)
        {
            case BlackCoverType.普通:
            {
                yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.5f));
            }
            break;
            case BlackCoverType.步行:
            {
                yield return StartCoroutine(BlackCover.ShowMoveToOuside(0.5f));
            }
            break;
             case BlackCoverType.讲解:
            {
                yield return StartCoroutine(BlackCover.Showjiangjie(0.5f));
            }
            break;
            case BlackCoverType.小测验:
            {
                yield return StartCoroutine(BlackCover.ShowSmallExam(0.5f));
            }
            break;
        }

        if (action != null)
        {
            action();
        }

       

        yield return new WaitForSeconds(WaittingTime);
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        
        if (afterAction != null)
        {
            afterAction();
        }
    }
    /// <summary>
    /// Movement transition: always uses the walking cover and holds before running action.
    /// </summary>
    public void Travel(Action beforeAction, Action action, Action afterAction)
    {
        StartCoroutine(DoTravel(beforeAction,action,afterAction));
    }

    /// <summary>
    /// Coroutine form: callers can yield it to wait until the day announcement finishes.
    /// </summary>
    public IEnumerator ShowDayInformPanel()
    {
        ShowDayInformPanel TemPanel= UnityEngine.Object.Instantiate(showDayInformPanelPrefabs,this.transform);
        yield return StartCoroutine(TemPanel.ShowDayInform());
    }
    /// <summary>
    /// Starts the announcement with custom text and returns at once.
    /// </summary>
    public void ShowDayInformPanel(string Word)
    {
        ShowDayInformPanel TemPanel= UnityEngine.Object.Instantiate(showDayInformPanelPrefabs,this.transform);
        StartCoroutine(TemPanel.ShowDayInform(Word));
    }
    /// <summary>
    /// Like the previous overload, but action is passed to ShowDayInform to run from there.
    /// </summary>
    public void ShowDayInformPanel(string Word,Action action)
    {
        ShowDayInformPanel TemPanel= UnityEngine.Object.Instantiate(showDayInformPanelPrefabs,this.transform);
        StartCoroutine(TemPanel.ShowDayInform(Word,action));
    }
    /// <summary>
    /// Unlike DoLongTimeActivity, action runs after the 1 s hold, just before the fade-out, not
    /// right after darkening. No walking sound is played here, unlike the 步行 case of the condition
    /// variant.
    /// </summary>
    public IEnumerator DoTravel(Action beforeAction, Action action, Action afterAction)
    {
        if (beforeAction != null)
        {
            beforeAction();
        }

        yield return StartCoroutine(BlackCover.ShowMoveToOuside(0.5f));

        yield return new WaitForSeconds(1f);

        if (action != null)
        {
            action();
        }

        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.5f));//尝试，防止变黑过程被覆盖的情况发生。
        if (afterAction != null)
        {
            afterAction();
        }
    }
    /// <summary>
    /// Talking with a student costs AllConst.交谈花费体力 action points up front. If Player refuses the
    /// cost, nothing happens and no message is shown. Under the cover, the scene moves to "办公室对话",
    /// old panels are cleared, and the chat panel starts; nothing runs after the reveal.
    /// </summary>
    public void ChatWithStudent(StudentInfo student)
    {
        if(Player.Instance.TryConsumAction(AllConst.交谈花费体力))
        { 
            VeryLongTimeActivity(
            null,
            ()=>
            {
                GameSceanManager.Instance.MovePlaceImmidiatly("办公室对话");
                DestroyAllPanel();
                ChattingWithStudentPanel chattingWithStudentPanel =UnityEngine.Object.Instantiate(ChattingWithStudentPanelPrefabs,transform);
                StartCoroutine(chattingWithStudentPanel.ChattingStart(student));
            },
            null
            );
         
        }   
    }
    /// <summary>
    /// Extra lesson for several students. The cost scales with the group: for 3 students one
    /// TryConsumAction call asks for 3 × AllConst.补课花费体力. Each student's outcome is rolled and
    /// applied immediately, before any transition, and the collected lines are shown later on the
    /// cover.
    /// </summary>
    public void GiveStudentLesson(List<StudentInfo> studentList)
    {
        if(Player.Instance.TryConsumAction(AllConst.补课花费体力*studentList.Count))
        {
            List<OneSentenceEventStr> OneSentenceEventStrLIst=new List<OneSentenceEventStr>();
            foreach(StudentInfo student in studentList)
            {
                // Outcome table, where k is Get单次知识获取(): 一般 gives knowledge +6k and mood -6, 坏
                // gives +5k and -7, 好 gives +7k and -5. With k = 4, a 好 student gains 28 knowledge
                // and loses 5 mood. Any other type changes nothing but still adds an entry with an
                // empty string.
                EventType eventType =student.Get单独事件();
                string EventString="";
                switch(eventType)
                {
                    case EventType.一般:
                    {
                        student.GainKownlege(ClassEventManager.Instance.Get单次知识获取()*6);
                        student.GainHappinessAndNoDisplay(-6);
                        EventString=student.StudentName+"同学补课的时候大部分时间都在听课。知识+"+(ClassEventManager.Instance.Get单次知识获取()*6).ToString()+ "。心情-6";

                    }
                    break;
                    case EventType.坏:
                    {
                        student.GainKownlege(ClassEventManager.Instance.Get单次知识获取()*5);
                        student.GainHappinessAndNoDisplay(-7);
                        EventString=student.StudentName+"同学对补课感到烦躁，没怎么认真听。"+"知识+"+(ClassEventManager.Instance.Get单次知识获取()*5).ToString()+ "。心情-7";
                    }
                    break;
                    case EventType.好:
                    {
                        student.GainKownlege(ClassEventManager.Instance.Get单次知识获取()*7);
                        student.GainHappinessAndNoDisplay(-5);
                        EventString=student.StudentName+"同学对补课很上心，非常认真地听讲。"+"知识+"+(ClassEventManager.Instance.Get单次知识获取()*7).ToString()+ "。心情-5";
                    }
                    break;
                }
                OneSentenceEventStr temOneSentenceEventStr =new OneSentenceEventStr(EventString,eventType);
                OneSentenceEventStrLIst.Add(temOneSentenceEventStr);
            }
            
        // Uses the 课外运动 cover (night-to-day animation). After the player clicks and the screen
        // clears, a closing line is shown, and the HUD returns when that dialogue ends.
        LongTimeActivityAndShowCondition(
            null,
            ()=>
            {
                DestroyAllPanel();
            },
            ()=>
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword,"补课结束啦，今天真的讲得口都干了。；下班啦，去好好休息休息吧。","我",()=>{ShowTheRestNormalUI(); 
                });
            },
            OneSentenceEventStrLIst,
            BlackCoverType.课外运动
        );
        }

        
    }
    /// <summary>
    /// Opens the student picker with ChatWithStudent as its callback, so the chosen student goes
    /// straight into the paid chat flow.
    /// </summary>
    public void ShowChatWithStudentSelectStudenPanel()
    {
        ShowSelectStudentPanel("请选择交谈对象",ChatWithStudent);
       
    }
    /// <summary>
    /// Generic picker: the callback receives the chosen student. The panel slides in through its
    /// UIAnimation using the 从下 direction.
    /// </summary>
    public void ShowSelectStudentPanel(string TitleText,StudentMethodFeedBack studentMethodFeedBack)
    {
        SelectStduentPanel TemPanel=UnityEngine.Object.Instantiate(selectStduentPanelPrefabs,transform);
        TemPanel.SetSelectStudentPanel(TitleText,studentMethodFeedBack);
        StartCoroutine(TemPanel.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从下,0.3f,150f));
    }
    /// <summary>
    /// Plays the "失败" sound and spawns the message text under this transform, so a later
    /// DestroyAllPanel also removes it.
    /// </summary>
    public void ShowGlobalMessage(string Message)
    {
        SoundManager.Instance.PlaySound("失败",0.5f);
        Text TemTextPanel=UnityEngine.Object.Instantiate(MessageTextPrefabs,transform);
        TemTextPanel.text=Message;
    }

    /// <summary>
    /// Opens the canteen panel in the given cooking mode.
    /// </summary>
    public void ShowCookingPanel(CookingMode cookingMode)
    {
        CanteenPanelDisplay TemCanteenPanelDisplay= UnityEngine.Object.Instantiate(CanteenPanelDisplayPrefabs,transform);
        TemCanteenPanelDisplay.ShowCanteenDisplay(cookingMode);
    }
    /// <summary>
    /// Creates the map panel and initialises it.
    /// </summary>
    public void ShowMapPanel()
    {

        MapPanel TemMapPanel=UnityEngine.Object.Instantiate(MapPanelPrefabs,transform);
        TemMapPanel.SetMapPanel();
    }
    /// <summary>
    /// General inventory view: the caller supplies the filter types, the per-item action and its
    /// button label. All three inventory methods use the same 从右 slide-in.
    /// </summary>
    public void ShowInventoryDisplay(string title,List<InventoryLabelType> Types,OperateInventoryAction operateInventoryAction,string OptionName)
    {
        InventoryPanel TemInventoryPanel=UnityEngine.Object.Instantiate(InventoryPanelPrefabs,transform);
        TemInventoryPanel.inventoryDisplay.SetInventoryDisplay(title,Types,operateInventoryAction,OptionName);
        StartCoroutine(TemInventoryPanel.inventoryDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.2f,200f));
    }
    /// <summary>
    /// Shop form: the listed goods are wired to InventoryManager.BuyGood with the "购买" label.
    /// </summary>
    public void ShowInventoryDisplay(string title,List<Good> TemGoods)
    {
        InventoryPanel TemInventoryPanel =UnityEngine.Object.Instantiate(InventoryPanelPrefabs,transform);
        TemInventoryPanel.inventoryDisplay.SetInventoryDisplay(title,TemGoods,new OperateInventoryAction(InventoryManager.Instance.BuyGood),"购买");
        StartCoroutine(TemInventoryPanel.inventoryDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.2f,200f));
    }
    /// <summary>
    /// Selling form: the player's inventories are wired to InventoryManager.SellGood with the "出售"
    /// label.
    /// </summary>
    public void ShowSellGoodPanel(string title,List<Inventory> Inventorys)
    {
        InventoryPanel TemInventoryPanel =UnityEngine.Object.Instantiate(InventoryPanelPrefabs,transform);
        TemInventoryPanel.inventoryDisplay.SetInventoryDisplay(title,Inventorys,new OperateInventoryAction(InventoryManager.Instance.SellGood),"出售");
        StartCoroutine(TemInventoryPanel.inventoryDisplay.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.2f,200f));
    }
    /// <summary>
    /// Under the cover, clears panels and moves to "教室". The first time, a dialogue is shown, and
    /// "放学后" is added to HasTalkList only when that dialogue finishes. Later calls go straight to
    /// ShowTheRestNormalUI.
    /// </summary>
    public void FreeActivity()
    {
        LongTimeActivity(null,()=>{DestroyAllPanel();GameSceanManager.Instance.MovePlaceImmidiatly("教室");},()=>
        {
            if(GameManager.Instance.HasTalkList.Contains("放学后"))
            {
                ShowTheRestNormalUI();
            }
            else
            {
              DialogeManeger.Instance.ShowDialogue(WordType.Myword,"好啦，同学们都去自由活动了，我也可以去干些自己的事情了。","我",()=>{ShowTheRestNormalUI();GameManager.Instance.HasTalkList.Add("放学后");
                });  
            }

        });
    }
    /// <summary>
    /// Runs a named outside activity for the whole class. The linear search keeps the last name
    /// match, so with duplicate names the later list entry wins. The name must match some activity,
    /// because the cost is read from the result.
    /// </summary>
    public void DoOutsideActivity(string OutsideActivityName)
    {
       
        OutsideActivity ToDoOutsideActivity = null;
        foreach(OutsideActivity activity in ClassEventManager.Instance.OutsideActivityList)
        {   
            if(activity.ActivityName==OutsideActivityName)
            {
                ToDoOutsideActivity=activity;
                
            } 

        }
        // Action points are taken before materials are checked. If "活动器材" runs short, the same
        // amount is refunded, so a failed attempt costs nothing.
        if(Player.Instance.TryConsumAction(ToDoOutsideActivity.ActionConsum))
        {
            if(InventoryManager.Instance.LoseGood("活动器材",ToDoOutsideActivity.MatetialConsum))
            {
                List<OneSentenceEventStr> OneSentenceEventStrLIst=new List<OneSentenceEventStr>();
                // DoThisActivity is applied to every student right away; its returned lines are
                // only shown during the transition below.
                foreach(StudentInfo student in GameManager.Instance.StudentList)
                {
                    OneSentenceEventStr temOneSentenceEventStr =ToDoOutsideActivity.DoThisActivity(student);
                    OneSentenceEventStrLIst.Add(temOneSentenceEventStr);      
                    Debug.Log("tem.ActivityName"+ ToDoOutsideActivity.ActivityName+temOneSentenceEventStr.Str);
                }
                
                

                LongTimeActivityAndShowCondition(
                    null,
                    ()=>
                    {
                        DestroyAllPanel();
                    },
                    ()=>
                    {
                        DialogeManeger.Instance.ShowDialogue(WordType.Myword,"呼~~一把老骨头了还和孩子们课外活动。。可累死我了。；这下今天的工作就全部结束了，去找找其他事情干吧。","我",()=>{ShowTheRestNormalUI(); 
                        });
                    },OneSentenceEventStrLIst,
                BlackCoverType.课外运动);
            }
            else
            {
                ShowGlobalMessage("所需物品不足！");
                Player.Instance.ActionPointRecover(ToDoOutsideActivity.ActionConsum);
            }

        }
        else
        {
            ShowGlobalMessage("体力不足啦！");
        }
    }
    /// <summary>
    /// Shows a list of texts through TextShower under AboveCover.
    /// </summary>
    public void ShowStudentTextList(List<string> textlist)
    {
        TextShower textShower = UnityEngine.Object.Instantiate(TextShowerPrefabs,AboveCover);
        textShower.ShowTexts(textlist);
    }
    /// <summary>
    /// Each call pops one letter, so the most recently pushed letter is read first. The panel is
    /// created even when the stack is empty, but ShowLetter is then not called.
    /// </summary>
    public void ShowTodayLetter()
    {
       
        LetterPanel TemLetterPanel= UnityEngine.Object.Instantiate(letterPanelPrefabs,this.transform);
        if(DialogeManeger.Instance.TodayLettersStack.Count>0)
        {
            TemLetterPanel.ShowLetter(DialogeManeger.Instance.TodayLettersStack.Pop());
        }


            

    }
    /// <summary>
    /// While black, clears panels and starts a new exam panel; nothing runs after the reveal.
    /// </summary>
    public void ExamBeggin()
    {
        LongTimeActivity(null,()=>{DestroyAllPanel();
        ExamPanel TemPanel = UnityEngine.Object.Instantiate(ExamPanelPrefabs,this.transform);
        TemPanel.ExamBeggin();},null);
    }
    /// <summary>
    /// After the reveal, steps run in a chain, each from the previous step's callback: dialogue,
    /// then the holiday induction panel, then ShowTheRestNormalUI.
    /// </summary>
    public void ExamOver()
    {
        LongTimeActivity(
            null,
            ()=>{DestroyAllPanel();},
            ()=>
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword,"考试结束了，同学们都回家了，假期开始了呀。","我",
                ()=>{
                    ShowInductionPanel(
                        "考试结束了，假期开始了，同学们开开心心地回家去。；接下来两天你可以不用上课，随心所欲做自己想做的事情。享受假期吧！",  ()=>{ShowTheRestNormalUI(); }
                    );
                });
            }
        );
    }
    /// <summary>
    /// Set* methods only place the panel without starting it; the matching Beggin* methods clear
    /// everything again, create a fresh copy and start it.
    /// </summary>
    public void SetFinalExamSendStudent()
    {
        DestroyAllPanel();
        GoForExam TemPanel=UnityEngine.Object.Instantiate(GoForExamPrefas,this.transform);
    }
    public void BegginFinalExamSendStudent()
    {
        DestroyAllPanel();
        GoForExam TemPanel=UnityEngine.Object.Instantiate(GoForExamPrefas,this.transform);
        TemPanel.ShowGoForExamPanel();
    }
    public void SetFinalExamStudentReturn()
    {
        DestroyAllPanel();
        GraduatePanel TemPanel= UnityEngine.Object.Instantiate(graduatePanelPrefabs,this.transform);
    }
    public void BegginFinalExamStudentReturn()
    {
        DestroyAllPanel();
        GraduatePanel TemPanel= UnityEngine.Object.Instantiate(graduatePanelPrefabs,this.transform);
        TemPanel.GraduateBeggin();
    }
    /// <summary>
    /// Replaces all panels with the repair panel at once, with no fade.
    /// </summary>
    public void ShowRepairPanel()
    {
        DestroyAllPanel();
        RepairSchoolPanel repairPanel =UnityEngine.Object.Instantiate(RepairPanelPrefabs,this.transform);
        repairPanel.ShowRepairPanel();
    }
    /// <summary>
    /// Under the 文字 cover with its text, the graduate panel is placed unstarted so it sits behind
    /// the fade-out. After the 1 s hold and the reveal, BegginFinalExamStudentReturn destroys it
    /// and starts a fresh one.
    /// </summary>
    public void FinalExamSendStudentEnd()
    {
        VeryLongTimeActivity(
            null,
            ()=>{ DestroyAllPanel();SetFinalExamStudentReturn();},
            ()=>{ BegginFinalExamStudentReturn();},
            1f,
            BlackCoverType.文字,
            "紧张的几天后。。。");
    }
    public void NewYear()
    {
        StartCoroutine(DoNewYear());
    }
    /// <summary>
    /// Goes black instantly instead of fading in, resets the year while hidden, then waits 1 s and
    /// fades out over 1 s. NewGameYearBeggin runs only after the screen is visible again.
    /// </summary>
    private IEnumerator DoNewYear()
    {
        
        BlackCover.ShowBlackImmedialy();
        DestroyAllPanel();
        GameManager.Instance.NewGameYearSet();
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(1f));
        GameManager.Instance.NewGameYearBeggin();
    }
    /// <summary>
    /// Goods picker under AbovePanel: the delegate receives the chosen inventory.
    /// </summary>
    public void ShowSelectOneTypeGoodPanel(List<Inventory> inventories,SelectGoodPanelDelegate Event,string Title)
    {
        SelectOneTypeGoodPanel goodPanel = UnityEngine.Object.Instantiate(selectOneTypeGoodPanelPrefabs,AbovePanel);
        goodPanel.SetThisPanel(inventories,Event,Title);
    }
    /// <summary>
    /// Same picker, plus CloseEvent for when the player closes it without choosing.
    /// </summary>
    public void ShowSelectOneTypeGoodPanel(List<Inventory> inventories,SelectGoodPanelDelegate Event,string Title,Action CloseEvent)
    {
        SelectOneTypeGoodPanel goodPanel = UnityEngine.Object.Instantiate(selectOneTypeGoodPanelPrefabs,AbovePanel);
        goodPanel.SetThisPanel(inventories,Event,Title,CloseEvent);
    }
    /// <summary>
    /// Spawns the review results panel and fills it with the per-class info.
    /// </summary>
    public void ShowReviewOverPanel(List<ClassOverInfo> classOverInfos)
    {
        UnityEngine.Object.Instantiate(ClassOverPanelPrefabs,transform).SetReviewOverPanel(classOverInfos);
    }
    public void GoToFarm()
    {
        StartCoroutine(DoGoToFarm());
    }
    /// <summary>
    /// The farm panel is built while the 0.3 s cover is dark. The first-visit flag is cleared
    /// before the induction is shown, so it appears only once. Its callback grants 5 "白菜种子" and
    /// then shows a dialogue with rewards.
    /// </summary>
    private IEnumerator DoGoToFarm()
    {
        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.3f));
        UnityEngine.Object.Instantiate(FarmPanelPrefabs,this.transform).SetFarmPanel();
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.3f));

        if(GameManager.Instance.IsFirstTimeToFarm)
        {
            GameManager.Instance.IsFirstTimeToFarm=false;
            ShowInductionPanel(
                        "这里是学校的菜地，从此就属于你啦！；你可以在这里种上各种各样的作物并收获！；那么，这些种子送给你，亲自体验一下吧！",  
                        ()=>{
                            InventoryManager.Instance.GainGoodAndDisplay("白菜种子",5);
                            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword,"唉，怎么手上突然出现了一包种子？？?；我没眼花吧?","我",null);
                            }
                    );
        }
        
    }
    public void LeaveFarm()
    {
        StartCoroutine(DoLeaveFarm());
    }
    /// <summary>
    /// Clears panels and moves the scene to "操场" while the cover is dark.
    /// </summary>
    private IEnumerator DoLeaveFarm()
    {
        yield return StartCoroutine(BlackCover.ShowNomalBlackCover(0.3f));
        DestroyAllPanel();
        GameSceanManager.Instance.MovePlaceImmidiatly("操场");
        yield return StartCoroutine(BlackCover.uIAnimation.FadeOut(0.3f));
    }
    /// <summary>
    /// Bait picker listing only 鱼饵 inventory. Picking "高级鱼饵" before it is recorded in 开启功能记录
    /// returns 15 action points and keeps the bait. Any other pick sets the bait, uses one unit and
    /// starts fishing. Closing the picker also returns 15 points.
    /// </summary>
    public void BeggingToFishing()
    {
        ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.鱼饵),
            (Inventory)=>
            {
                if(Inventory.GoodName=="高级鱼饵"&&!Player.Instance.buffValue.开启功能记录.Contains("高级鱼饵"))
                {
                    Player.Instance.ActionPointRecover(15); 
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword,"额，好像钓鱼技巧还不够熟练，不会用这个啊。。。","我",null);
                }
                else
                {
                FishingManager.Instance.SetBaitValue(Inventory.GoodName);
                InventoryManager.Instance.LoseGood(Inventory, 1);
                UnityEngine.Object.Instantiate(fishingPanelPrefabs, this.transform).StarFishing1();
                }
            }
            ,"选择鱼饵",
            ()=>{Player.Instance.ActionPointRecover(15);});
    }
    /// <summary>
    /// Opens the note panel showing today's notes.
    /// </summary>
    public void ShowNotePanel()
    {
        UnityEngine.Object.Instantiate(notePanelPrefabs, this.transform).ShowTodayNode();
    }

    /// <summary>
    /// The no-argument form runs the full beginning induction; the string form shows one given
    /// passage.
    /// </summary>
    public void ShowBegginingInduction()
    {
        UnityEngine.Object.Instantiate(begginingInduction, this.transform).ShowAllInduction();
    }
    public void ShowBegginingInduction(string say)
    {
        UnityEngine.Object.Instantiate(begginingInduction, this.transform).ShowInduction(say);
    }

    /// <summary>
    /// Generic induction popup: action runs from the panel, as in the ExamOver and farm chains.
    /// </summary>
    public void ShowInductionPanel(string Word,Action action)
    {
        UnityEngine.Object.Instantiate(inductionPanel,this.transform).ShowInduction(Word,action);
    }
    /// <summary>
    /// Plays the confirm sound, then opens the settings panel.
    /// </summary>
    public void ShowSettingPanel()
    {
        SoundManager.Instance.PlayComfirmSound();
        UnityEngine.Object.Instantiate(SettingPanelPrefabs, this.transform).ShowSettingPanel();
    }
    // 获取每年开学时奖励的物品
    public void ShowGainEveryearGood(bool isFirstTime)
    {
        // The goods are granted before the panel appears, with the same amounts every time;
        // isFirstTime only changes what the panel shows.
        InventoryManager.Instance.GainGood("作业本",3);
        InventoryManager.Instance.GainGood("活动器材",4);
        SoundManager.Instance.PlayComfirmSound();
        UnityEngine.Object.Instantiate(everyearRewardPanel, this.transform).ShowThisPanel(isFirstTime);
    }
    // 显示兑换面板
    public void ShowInGameExchangePanel()
    {
        // Opens the exchange panel as an overlay under AbovePanel.
        UnityEngine.Object.Instantiate(InGameExchangePanel, this.AbovePanel).ShowThis();
    }
    /// <summary>
    /// Confirm sound, then the popcorn-making panel.
    /// </summary>
    public void ShowMakePopCornPanel()
    {
        SoundManager.Instance.PlayComfirmSound();
        UnityEngine.Object.Instantiate(MakePopCornPanelPrefabs, this.transform).ShowThis();
    }
    /// <summary>
    /// Lists graduated students using the exam results kept in ClassEventManager.
    /// </summary>
    public void ShowAllGraduateStudent()
    {
        SoundManager.Instance.PlayComfirmSound();
        UnityEngine.Object.Instantiate(graduateStudentPanel, this.transform).ShowGraduateStudentPanel(ClassEventManager.Instance.studentMiddleExamResultList);
    }
    public void SelectStudent()
{
    
}
}
