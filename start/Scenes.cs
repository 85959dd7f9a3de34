using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes' root objects, as the editor held them: which object carries which component, what
/// starts active, how many slots a display list holds, and the few references the editor set and
/// the code never does. The rest of each scene's wiring is the stand-in serializer's (Wiring.Fill).
/// </summary>
public static class Scenes
{
    public const string Title = "00-Title";

    /// <summary>Display lists the editor filled with slots: (component, field) → how many.</summary>
    static readonly Dictionary<(Type, string), int> Slots = new Dictionary<(Type, string), int>
    {
        { (typeof(GameManager), "studentSitList"), 6 },
        { (typeof(ClassEventManager), "SitList"), 6 },
        { (typeof(ClassEventDisplayBoard), "SitList"), 6 },
        { (typeof(ClassEventDisplayBoard), "OptionDisplaysList"), 3 },
        { (typeof(WorldOptionsBox), "worldOptionDisplaysList"), 3 },
        { (typeof(ChattingWithStudentPanel), "ChattingOptionList"), 4 },
        { (typeof(ChattingWithStudentPanel), "StudentEffectiveTopicText"), 2 },
        { (typeof(ReciveLetterDisplay), "VerticalTextList"), 5 },
        { (typeof(ReturnLetterDisplay), "VerticalTextList"), 5 },
        { (typeof(BlackCover), "StudentConditionText"), 6 },
        { (typeof(NewSelectCoursePanel), "newSingleSelectCourseDisplayList"), 3 },
        { (typeof(SelectCoursePanel), "singleSelectCourseDisplays"), 3 },
        { (typeof(RepairSchoolPanel), "repairDisplayList"), 3 },
        { (typeof(RepairDisplay), "Stars"), 5 },
        { (typeof(MyPropertyPanel), "playerPropertyDisplayList"), 4 },
        { (typeof(AfterClass), "StudentList"), 6 },
        { (typeof(NewBeforeClass), "morningStudentDisplayList"), 6 },
        { (typeof(ShowExamOverPanel), "showExamStudents"), 6 },
        { (typeof(GraduateShowGradePanel), "graduateShowAllStudentGradeList"), 6 },
        { (typeof(GraduateStudentPanel), "showSingleGraduateStudentList"), 6 },
        { (typeof(ClassItemAnimator), "StudentSitList"), 6 },
        { (typeof(ShowStudentAtBegginingPanel), "ContentAnimator"), 6 },
        { (typeof(OutsideActivityPanel), "singelOutsideActivityDisplays"), 4 },
        { (typeof(CernterOption), "CenterOptionList"), 3 },
        { (typeof(ReplyOptions), "ReplyOptionDisplay"), 3 },
        { (typeof(DayEndPanel), "buttons"), 2 },
        { (typeof(InventoryDisplay), "LabelList"), 6 },
        { (typeof(FarmPanel), "FarmVegetableDisplayList"), 12 },
        { (typeof(MapPanel), "PlaceIconList"), 6 },
        { (typeof(SingleSelectCourseDisplay), "Stars"), 4 },
        { (typeof(TeachProcessDisplay), "Stars"), 4 },
        { (typeof(TeachProcessDisplay), "StarsElement"), 4 },
        { (typeof(ClassOverPanel), "singleStudentResultDisplaysList"), 6 },
        { (typeof(CardSystem), "SitList"), 6 },
        { (typeof(MyCard), "CardPosList"), 5 },
        { (typeof(ClassStatDisplay), "StarList"), 4 },
    };

    /// <summary>Components the editor put beside another on the same object (the code gets them with GetComponent).</summary>
    static readonly Dictionary<Type, Type[]> Beside = new Dictionary<Type, Type[]>
    {
        { typeof(TextManager), new[] { typeof(Text) } },
        { typeof(DialougeBox), new[] { typeof(UIAnimation) } },
        { typeof(SelectCoursePanel), new[] { typeof(UIAnimation) } },
        { typeof(NewSelectCoursePanel), new[] { typeof(UIAnimation) } },
        { typeof(TeachProcessDisplay), new[] { typeof(UIAnimation) } },
        { typeof(ClassRemainder), new[] { typeof(UIAnimation) } },
        { typeof(OptionDisplay), new[] { typeof(UIAnimation) } },
        { typeof(ReviewOption), new[] { typeof(Button) } },
        { typeof(ShowActionConsumDisplay), new[] { typeof(Text) } },
        { typeof(ChattingOption), new[] { typeof(Button) } },
        { typeof(LetterDisplay), new[] { typeof(UIAnimation) } },
        { typeof(ReplyOptions), new[] { typeof(UIAnimation) } },
        { typeof(Reminder), new[] { typeof(UIAnimation) } },
        { typeof(SingleReplayOption), new[] { typeof(Button) } },
        { typeof(MorningStudentDisplay), new[] { typeof(UIAnimation) } },
        { typeof(WorldOptionsBox), new[] { typeof(UIAnimation) } },
        { typeof(CernterOption), new[] { typeof(UIAnimation) } },
        { typeof(InventoryDisplay), new[] { typeof(UIAnimation) } },
        { typeof(ShowGood), new[] { typeof(Button) } },
        { typeof(FishSwim), new[] { typeof(Animator), typeof(Image) } },
    };

    /// <summary>Components the editor put on the object a field names, beside the field's own type: (component, field) → what.</summary>
    static readonly Dictionary<(Type, string), Type[]> OnField = new Dictionary<(Type, string), Type[]>
    {
        { (typeof(AfterClass), "SelectStudentComfirm"), new[] { typeof(SelectStudentComfirmBoard) } },
        { (typeof(CanteenPanelDisplay), "FoodBox"), new[] { typeof(FoodBox) } },
        { (typeof(WorldOptionDisplay), "ActionConsumGo"), new[] { typeof(Text) } },
        { (typeof(WorldOptionDisplay), "MoneyConcumGo"), new[] { typeof(Text) } },
        { (typeof(SkillPanel), "PropertyButton"), new[] { typeof(Image) } },
        { (typeof(SkillPanel), "InventoryButton"), new[] { typeof(Image) } },
        { (typeof(SkillPanel), "PropertyPanel"), new[] { typeof(MyPropertyPanel) } },
        { (typeof(SkillPanel), "InventoryPanel"), new[] { typeof(MyInventoryPanel) } },
        { (typeof(MyInventoryPanel), "FarmProduceButton"), new[] { typeof(Image) } },
        { (typeof(MyInventoryPanel), "OtherGoodButton"), new[] { typeof(Image) } },
        { (typeof(MyInventoryPanel), "ShowColectionButton"), new[] { typeof(Image) } },
        { (typeof(BeforeFishing), "ShowResultText"), new[] { typeof(Text) } },
        { (typeof(ShowFishPanel), "fishNutrition"), new[] { typeof(Text) } },
        { (typeof(ChattingWithStudentPanel), "ContinueChattingBtn"), new[] { typeof(Text), typeof(Button) } },
        { (typeof(ChattingWithStudentPanel), "ShowStudenGainPrefabs"), new[] { typeof(Text) } },
        { (typeof(StudentExamResultPanel), "ShowStudentGrade"), new[] { typeof(Text) } },
        { (typeof(StudentExamResultPanel), "Content1"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentExamResultPanel), "Content2"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentExamResultPanel), "Content3"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentExamResultPanel), "MiddleBtn"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentExamResultPanel), "studentDisplay"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentExamResultPanel), "NagtiveStudentDisplay"), new[] { typeof(UIAnimation) } },
        { (typeof(BlackCover), "OnlyShowText"), new[] { typeof(Text), typeof(UIAnimation) } },
        { (typeof(GraduateSingleStduentDisplay), "ShowMoneyGain"), new[] { typeof(Text) } },
        { (typeof(GraduateSingleStduentDisplay), "ShowFameGain"), new[] { typeof(Text) } },
        { (typeof(GraduateShowGradePanel), "TotalMoney"), new[] { typeof(Text) } },
        { (typeof(GraduateShowGradePanel), "TotalFame"), new[] { typeof(Text) } },
        { (typeof(StudentEventPanel), "Content1"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "Content2"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "Content3"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "Content4"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "LeftBtn"), new[] { typeof(UIAnimation), typeof(Text) } },
        { (typeof(StudentEventPanel), "RightBtn"), new[] { typeof(UIAnimation), typeof(Text) } },
        { (typeof(StudentEventPanel), "MiddleBtn"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentSit), "ShowStudentGainPrefabs"), new[] { typeof(Text) } },
        { (typeof(SingleStudentResultDisplay), "ShowStudentGainPrefabs"), new[] { typeof(Text) } },
        { (typeof(TeachProcessDisplay), "ShowGainText"), new[] { typeof(Text) } },
        { (typeof(CardSystem), "ShowTurnLabel"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentSit), "studentWordPrefabs"), new[] { typeof(UIAnimation) } },
        { (typeof(MyCard), "CardPrefabs"), new[] { typeof(CarDisplay), typeof(UIAnimation) } },
        { (typeof(ClassWordSystem), "TeacherWordPrefabs"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentQualityPanel), "QualityPrefabs"), new[] { typeof(SingleQuality), typeof(Image) } },
        { (typeof(StudentInfoPanel), "SingleStudentDisplayPrefabs"), new[] { typeof(SingleStudentDisplay) } },
        // Text buttons (the label on the button itself): the code relabels them while they or their panel are hidden.
        { (typeof(GameSceanManager), "LeavePlaceBtn"), new[] { typeof(Text) } },
        { (typeof(LetterTextVertical), "LineText"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "studentDisplay"), new[] { typeof(UIAnimation) } },
        { (typeof(StudentEventPanel), "NagtiveStudentDisplay"), new[] { typeof(UIAnimation) } },
    };

    /// <summary>Buttons the editor put on an object and wired to a public method of a component beside them: component → method.</summary>
    static readonly Dictionary<Type, string> Clicks = new Dictionary<Type, string>
    {
        { typeof(SingleCernterOption), nameof(SingleCernterOption.SelectTHis) },
        { typeof(SingleReplayOption), nameof(SingleReplayOption.SelectReplyOption) },
        { typeof(RepairDisplay), nameof(RepairDisplay.RepairThis) },
    };

    public static void Build(string scene)
    {
        Wiring.Made = AsTheEditorHeldIt;
        Wiring.Parts.Add(typeof(UIAnimation));
        switch (scene)
        {
            case Title: BuildTitle(LoadGameType.StartPanel); break;
            case "02-Main": BuildTitle(LoadGameType.RestartPanel); break;
            case "01-GameScene": BuildGame(); break;
            case "Entry": Root(scene, typeof(Entry)).SetActive(true); break;
        }
    }

    /// <summary>The scenes in the build. The analytics demo's menu (Entry) is not: the start opens it only when asked by name.</summary>
    public static bool InBuild(string scene) => scene == Title || scene == "02-Main" || scene == "01-GameScene";

    /// <summary>What the editor put on an object made for a field, before its fields are filled.</summary>
    static void AsTheEditorHeldIt(GameObject go)
    {
        if (go.transform.parent != null)
            foreach (Component owner in go.transform.parent.GetComponents<Component>())
                if (OnField.TryGetValue((owner.GetType(), go.name), out Type[] with))
                    foreach (Type w in with)
                        if (go.GetComponent(w) == null) go.AddComponent(w);
        foreach (Component c in go.GetComponents<Component>().ToList())
        {
            Type type = c.GetType();
            if (Beside.TryGetValue(type, out Type[] beside))
                foreach (Type b in beside)
                    if (go.GetComponent(b) == null) go.AddComponent(b);
            if (Clicks.TryGetValue(type, out string click))
                (go.GetComponent<Button>() ?? go.AddComponent<Button>()).onClick.AddPersistentListener(c, click);
            // A panel's own animation sits on the panel.
            foreach (FieldInfo f in Wiring.SerializedFields(type))
                if (f.FieldType == typeof(UIAnimation) && (f.Name.ToLower() == "animator" || f.Name.ToLower() == "uianimation")
                    && go.GetComponent<UIAnimation>() == null)
                    go.AddComponent<UIAnimation>();
            // A button, an animated display or a plain object carries its label.
            if ((c is Button || c is UIAnimation || (c is Transform && go.GetComponents<Component>().Length == 1))
                && go.GetComponentInChildren<Text>(true) == null)
                new GameObject(go.name + ".Text", typeof(Text)).transform.SetParent(go.transform, false);
            foreach (FieldInfo f in Wiring.SerializedFields(type))
                // The editor's list replaces what a field initializer made.
                if (Slots.TryGetValue((type, f.Name), out int count) && (f.GetValue(c) == null || ((IList)f.GetValue(c)).Count == 0))
                {
                    IList list = (IList)Activator.CreateInstance(f.FieldType);
                    Type element = f.FieldType.GetGenericArguments()[0];
                    for (int i = 0; i < count; i++)
                    {
                        // A list of pictures: the editor's entries, with no art here.
                        if (!typeof(Component).IsAssignableFrom(element))
                        {
                            list.Add(null);
                            continue;
                        }
                        GameObject slot = new GameObject(f.Name + i);
                        slot.transform.SetParent(go.transform, false);
                        slot.AddComponent(element);
                        AsTheEditorHeldIt(slot);
                        Wiring.Fill(slot);
                        list.Add(slot.GetComponent(element));
                    }
                    f.SetValue(c, list);
                }
        }
    }

    /// <summary>A root object carrying the given components, filled by the serializer; left inactive.</summary>
    static GameObject Root(string name, params Type[] components)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        foreach (Type type in components) root.AddComponent(type);
        AsTheEditorHeldIt(root);
        Wiring.Fill(root);
        return root;
    }

    /// <summary>The child made for a serialized field, given the component the editor put on it.</summary>
    static T Carry<T>(GameObject field) where T : Component
    {
        T component = field.GetComponent<T>() ?? field.AddComponent<T>();
        AsTheEditorHeldIt(field);
        Wiring.Fill(field);
        return component;
    }

    static void BuildTitle(LoadGameType type)
    {
        GameObject ads = Root("AdManager", typeof(AdManager));
        GameObject canvas = Root("Canvas", typeof(LoadGamePanel));
        LoadGamePanel panel = canvas.GetComponent<LoadGamePanel>();
        panel.ThisLoadGameType = type;
        Carry<UnlockPanel>(panel.unlockPanel);
        // The panels' own labels, as the editor wrote them; the privacy panel opens on its main page.
        panel.unlockPanel.GetComponentInChildren<Text>(true).text = "请输入激活码，激活游戏";
        panel.protectPanel.main.SetActive(true);
        panel.protectPanel.main.GetComponentInChildren<Text>(true).text = "请阅读并同意《用户协议》与《隐私政策》";
        panel.NewGameBegginBtn.GetComponentInChildren<Text>(true).text = "开始游戏";
        panel.GameContinueBtn.GetComponentInChildren<Text>(true).text = "继续游戏";
        panel.GameDataBtn.GetComponentInChildren<Text>(true).text = "游戏数据";
        panel.GiftBtn.GetComponentInChildren<Text>(true).text = "礼包兑换";
        panel.ShowRecommandBtn.GetComponentInChildren<Text>(true).text = "推荐游戏";
        ads.SetActive(true);
        canvas.SetActive(true);
    }

    static void BuildGame()
    {
        Type[] managers =
        {
            typeof(SoundManager), typeof(AdManager), typeof(Player), typeof(InventoryManager), typeof(DialogeManeger),
            typeof(ClassEventManager), typeof(CharacterManager), typeof(FarmManager), typeof(FishingManager),
            typeof(CardSystem), typeof(GameSceanManager), typeof(GameManager),
        };
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GameObject canvas = Root("Canvas", typeof(UIPanelManager));
        UIPanelManager ui = canvas.GetComponent<UIPanelManager>();
        // The panel layer holds only the panels the code opens (DestroyAllPanel clears it): the
        // scene's own UI and the prefabs its fields name sit outside it.
        GameObject sceneUI = new GameObject("SceneUI");
        sceneUI.SetActive(false);
        foreach (Transform child in canvas.transform) child.SetParent(sceneUI.transform, false);
        List<GameObject> roots = managers.Select(t => Root(t.Name, t)).ToList();

        // References the editor set across the scene: one UI, one cover.
        GameManager game = roots.Last().GetComponent<GameManager>();
        game.Canvas = canvas.transform;
        game.BlackCover = ui.BlackCover;
        game.EndDayCover = ui.EndDayCover;
        // The player's name as the editor set it on Player (letters, envelopes and [玩家名] use it; the code never sets it).
        Get<Player>(roots).PlayerName = "老师";
        Open(ui.NormalUI, ui.BottemLeft, ui.AbovePanel.gameObject, ui.AboveCover.gameObject);
        // The always-shown action points and money (each DisplayLabel rewrites its own Text).
        foreach (DisplayType shown in new[] { DisplayType.ActionPoint, DisplayType.Money })
        {
            GameObject label = new GameObject(shown.ToString(), typeof(Text));
            label.transform.SetParent(ui.NormalUI.transform, false);
            label.AddComponent<DisplayLabel>().DisplayText = label.GetComponent<Text>();
            label.GetComponent<DisplayLabel>().displayType = shown;
        }
        // The place's name and its leave button are the UI's, not children of the place holder.
        GameSceanManager places = Get<GameSceanManager>(roots);
        places.LeavePlaceBtn.transform.SetParent(ui.NormalUI.transform, false);
        places.PlaceDisplayText.transform.SetParent(ui.NormalUI.transform, false);

        string[] map = { "操场", "田野", "印刷厂", "湖边", "山脚", "集市" };
        // Where each place lies on the map (a trip costs 4 action points a unit of distance).
        Vector2[] location = { new Vector2(0, 0), new Vector2(-1.5f, 1), new Vector2(2, 1), new Vector2(-2, -1.5f), new Vector2(1, 3), new Vector2(2.5f, -1.5f) };
        for (int i = 0; i < map.Length; i++)
        {
            PlaceIcon icon = ui.MapPanelPrefabs.PlaceIconList[i];
            icon.name = map[i];
            icon.TargetPlaceName = map[i];
            icon.PlaceLocation = location[i];
            // The icon itself is the button the map wires (MapPanel.SetMapPanel).
            icon.btn = icon.gameObject.AddComponent<Button>();
        }
        // The after-class activity board: one slot for each outdoor activity, in the enum's order.
        List<SingelOutsideActivityDisplay> activities = ui.AfterClassPrefabs.activityPanel.singelOutsideActivityDisplays;
        for (int i = 0; i < activities.Count; i++)
        {
            activities[i].activityType = (OutsideActivityType)i;
            activities[i].name = activities[i].activityType.ToString();
        }
        Places.Build(Get<GameSceanManager>(roots), Get<InventoryManager>(roots));
        // The farm's chosen seed is the one its operation panel shows; each plot has its number, and
        // its harvest pop-up the crop's picture beside the count. The plots stand in four rows of
        // three, rows 3 and 4 in Line3 and Line4 (shown once unlocked). No good starts chosen in a pick list.
        UnityEngine.Object.Destroy(ui.FarmPanelPrefabs.SelectGood.gameObject);
        ui.FarmPanelPrefabs.SelectGood = ui.FarmPanelPrefabs.operatePanel.showGood;
        for (int i = 0; i < ui.FarmPanelPrefabs.FarmVegetableDisplayList.Count; i++)
        {
            FarmVegetableDisplay plot = ui.FarmPanelPrefabs.FarmVegetableDisplayList[i];
            plot.PosNum = i;
            if (i >= 6) plot.transform.SetParent((i < 9 ? ui.FarmPanelPrefabs.Line3 : ui.FarmPanelPrefabs.Line4).transform, false);
            new GameObject("Picture", typeof(Image)).transform.SetParent(plot.HavestAniPrefabs.transform, false);
        }
        UnityEngine.Object.Destroy(ui.selectOneTypeGoodPanelPrefabs.CurrentSelect.gameObject);
        ui.selectOneTypeGoodPanelPrefabs.CurrentSelect = null;
        // The morning classroom's seats start hidden: the roll-call seats a student in each hidden one (NewBeforeClass).
        foreach (MorningStudentDisplay seat in ui.NewBeforeClassPrefabs.morningStudentDisplayList) seat.gameObject.SetActive(false);
        // Fishing: the bite and the catch open in their turn; the cast's strength bar is an animated
        // picture whose clip steps its frames scrollbar1 to scrollbar20, twenty a second; the hook
        // hangs at the top of the water.
        ui.fishingPanelPrefabs.getFishPanel.gameObject.SetActive(false);
        ui.fishingPanelPrefabs.showFishPanel.gameObject.SetActive(false);
        Animator strengthBar = ui.fishingPanelPrefabs.beforeFishing.StrengthBar;
        strengthBar.clip = Enumerable.Range(1, 20).Select(i => new Sprite { name = "scrollbar" + i }).ToArray();
        strengthBar.frameRate = 20;
        strengthBar.gameObject.AddComponent<Image>().sprite = strengthBar.clip[0];
        ui.fishingPanelPrefabs.getFishPanel.fishHook.transform.localPosition = new Vector3(0, 250, 0);
        // The letter's envelope opens with its letter (Envelope.SetEnvelope); the shop's many button buys ten.
        ui.letterPanelPrefabs.envelope.gameObject.SetActive(false);
        ui.InventoryPanelPrefabs.inventoryDisplay.SelectMutiplyTimes = 10;
        // The repair panel's three entries, and the ad button for action points.
        RepairType[] repairs = { RepairType.菜地, RepairType.教室, RepairType.操场 };
        for (int i = 0; i < repairs.Length; i++) ui.RepairPanelPrefabs.repairDisplayList[i].CurrentRepairType = repairs[i];
        game.ActionPointAdsBtn.AddComponent<AdsButton>().adsType = AdsType.获得体力;
        // The lesson panel's board shows the progress and the gains on the panel's own displays.
        InClassPanel lesson = ui.ClassPanelPrefabs;
        UnityEngine.Object.Destroy(lesson.displayBoard.processDisplay.gameObject);
        lesson.displayBoard.processDisplay = lesson.processDisplay;
        UnityEngine.Object.Destroy(lesson.displayBoard.classRemainder.gameObject);
        lesson.displayBoard.classRemainder = lesson.classRemainder;
        // The card lesson's table: the hand's slots numbered from 1, as many cards as slots, the
        // speeds the cards glide at; its parts stand open in the scene (the lesson panel ClassEvent stays closed).
        CardSystem cardTable = Get<CardSystem>(roots);
        MyCard hand = cardTable.myCard;
        for (int i = 0; i < hand.CardPosList.Count; i++) hand.CardPosList[i].CardPosNum = i + 1;
        hand.MyCardLImit = hand.CardPosList.Count;
        hand.Speed = 40;
        hand.CarMoveSpeed = 40;
        hand.NewCardStartPos = 800;
        // How often a student answers a card with its line (compared with Random.value), as the editor set it.
        cardTable.StudentWordSystem.CardWordRate = 0.3f;
        Open(hand.gameObject, cardTable.cardActivity.gameObject, cardTable.wordSystem.gameObject, cardTable.cardDest.gameObject,
            cardTable.classAtmosphere.gameObject, cardTable.StudentWordSystem.gameObject, game.classItemAnimator.gameObject);

        canvas.SetActive(true);
        sceneUI.SetActive(true);
        foreach (GameObject root in roots) root.SetActive(true);
    }

    static T Get<T>(List<GameObject> roots) where T : Component => roots.Select(r => r.GetComponent<T>()).First(c => c != null);

    static void Open(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(true);
    }
}

