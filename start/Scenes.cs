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
        { (typeof(MyPropertyPanel), "playerPropertyDisplayList"), 4 },
        { (typeof(AfterClass), "StudentList"), 6 },
        { (typeof(NewBeforeClass), "morningStudentDisplayList"), 6 },
        { (typeof(ShowExamOverPanel), "showExamStudents"), 6 },
        { (typeof(GraduateShowGradePanel), "graduateShowAllStudentGradeList"), 6 },
        { (typeof(ClassItemAnimator), "StudentSitList"), 6 },
        { (typeof(ShowStudentAtBegginingPanel), "ContentAnimator"), 6 },
        { (typeof(OutsideActivityPanel), "singelOutsideActivityDisplays"), 4 },
        { (typeof(CernterOption), "CenterOptionList"), 3 },
        { (typeof(ReplyOptions), "ReplyOptionDisplay"), 3 },
        { (typeof(DayEndPanel), "buttons"), 2 },
        { (typeof(InventoryDisplay), "LabelList"), 6 },
        { (typeof(FarmPanel), "FarmVegetableDisplayList"), 6 },
        { (typeof(MapPanel), "PlaceIconList"), 6 },
    };

    /// <summary>Components the editor put beside another on the same object (the code gets them with GetComponent).</summary>
    static readonly Dictionary<Type, Type[]> Beside = new Dictionary<Type, Type[]>
    {
        { typeof(TextManager), new[] { typeof(Text) } },
        { typeof(DialougeBox), new[] { typeof(UIAnimation) } },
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
            default: Root(scene, typeof(Entry)).SetActive(true); break;
        }
    }

    /// <summary>What the editor put on an object made for a field, before its fields are filled.</summary>
    static void AsTheEditorHeldIt(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>().ToList())
        {
            Type type = c.GetType();
            if (Beside.TryGetValue(type, out Type[] beside))
                foreach (Type b in beside)
                    if (go.GetComponent(b) == null) go.AddComponent(b);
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
                if (Slots.TryGetValue((type, f.Name), out int count) && f.GetValue(c) == null)
                {
                    IList list = (IList)Activator.CreateInstance(f.FieldType);
                    Type element = f.FieldType.GetGenericArguments()[0];
                    for (int i = 0; i < count; i++)
                    {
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
        List<GameObject> roots = managers.Select(t => Root(t.Name, t)).ToList();

        // References the editor set across the scene: one UI, one cover.
        GameManager game = roots.Last().GetComponent<GameManager>();
        game.Canvas = canvas.transform;
        game.BlackCover = ui.BlackCover;
        game.EndDayCover = ui.EndDayCover;
        Open(ui.NormalUI, ui.BottemLeft, ui.AbovePanel.gameObject, ui.AboveCover.gameObject);
        // The place's name and its leave button are the UI's, not children of the place holder.
        GameSceanManager places = Get<GameSceanManager>(roots);
        places.LeavePlaceBtn.transform.SetParent(ui.NormalUI.transform, false);
        places.PlaceDisplayText.transform.SetParent(ui.NormalUI.transform, false);

        string[] map = { "操场", "田野", "印刷厂", "湖边", "山脚", "集市" };
        for (int i = 0; i < map.Length; i++)
        {
            PlaceIcon icon = ui.MapPanelPrefabs.PlaceIconList[i];
            icon.name = icon.TargetPlaceName = map[i];
            icon.PlaceLocation = new Vector2(100 * i, 0);
        }
        Places.Build(Get<GameSceanManager>(roots), Get<InventoryManager>(roots));

        canvas.SetActive(true);
        foreach (GameObject root in roots) root.SetActive(true);
    }

    static T Get<T>(List<GameObject> roots) where T : Component => roots.Select(r => r.GetComponent<T>()).First(c => c != null);

    static void Open(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(true);
    }
}

