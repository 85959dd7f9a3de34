using System.Collections.Generic;
using StandIn;
using UnityEngine;

/// <summary>
/// The places the editor held as prefabs (GameSceanManager.SceanPrefabsList), in their plainest
/// working form: each with its world objects named to match the settings data, and the shops'
/// lists. No art: an icon is an object with a collider to tap.
/// </summary>
public static class Places
{
    /// <summary>
    /// One tap target to build. MakeIcon turns a null Name into the object name and a null
    /// TargetPlace, Activity, Trigger or AfterTrigger into "", so only ObjectName and Type must be
    /// set.
    /// </summary>
    class Icon
    {
        public string ObjectName, Name, Activity, TargetPlace, LimitAfter, Trigger, AfterTrigger;
        public TalkingIconType Type;
        public GlobalString? Limit;
        public ShowGameSceanInformType? Marker;
    }

    /// <summary>
    /// The object name doubles as the shown name. Giving a limit makes the activity once a day:
    /// after it is done, the icon switches to the `after` activity.
    /// </summary>
    static Icon NamedIcon(TalkingIconType type, string name, string activity = null, GlobalString? limit = null, string after = null) =>
        new Icon { ObjectName = name, Type = type, Name = name, Activity = activity, Limit = limit, LimitAfter = after };
    /// <summary>
    /// The object is named after its target, so Go("教室") gives an icon "去教室" that leads to the
    /// place "教室".
    /// </summary>
    static Icon Go(string target) => new Icon { ObjectName = "去" + target, Type = TalkingIconType.GoPlace, TargetPlace = target };

    /// <summary>
    /// Both office places are built from this one array. MakeIcon only reads an Icon, so each place
    /// gets its own objects and the shared entries stay unchanged.
    /// </summary>
    static readonly Icon[] Office =
    {
        new Icon { ObjectName = "信件", Type = TalkingIconType.OpenLetterPanel, Marker = ShowGameSceanInformType.今日信件数量 },
        new Icon { ObjectName = "公告栏", Type = TalkingIconType.OpenNotePanel, Marker = ShowGameSceanInformType.今日笔记数量 },
        NamedIcon(TalkingIconType.OpenStudentInfoPanel, "学生档案"), NamedIcon(TalkingIconType.Repair, "修缮"),
        NamedIcon(TalkingIconType.OpenGraduateStudentPanel, "毕业生"),
        NamedIcon(TalkingIconType.Item, "备课案", "日常", GlobalString.看过备课案了, "看过了"),
        NamedIcon(TalkingIconType.Item, "猫", "日常", GlobalString.撸过猫了, "撸过了"),
    };

    /// <summary>A character's label: its states at this place, each an icon shown on the days the character is in it.</summary>
    static (string character, TalkingIconType type, GlobalString limit, string[] states) CharacterLabel(string character, TalkingIconType type, GlobalString limit, params string[] states) =>
        (character, type, limit, states);

    public static void Build(GameSceanManager manager, InventoryManager inventory)
    {
        // The templates root is made inactive before any place is parented under it. The places
        // are then inactive in the hierarchy, so their behaviours do not wake while they are only
        // prefabs.
        GameObject templates = new GameObject("Places");
        templates.SetActive(false);
        var places = new List<GameScean>
        {
            Place(templates, "办公室早晨", GameSceanType.SchoolRoom, Office),
            Place(templates, "办公室", GameSceanType.SchoolRoom, Office),
            Place(templates, "办公室对话", GameSceanType.SchoolRoom),
            Place(templates, "教室早晨", GameSceanType.SchoolRoom),
            Place(templates, "教室", GameSceanType.SchoolRoom),
            Place(templates, "厨房", GameSceanType.SchoolRoom, NamedIcon(TalkingIconType.Item, "灶台", "日常", GlobalString.做过饭了, "做过饭了")),
            Place(templates, "操场", GameSceanType.universal, Go("办公室"), Go("教室"), Go("厨房"),
                new Icon { ObjectName = "菜地", Type = TalkingIconType.GoToFarm }),
            Place(templates, "湖边", GameSceanType.universal, new[] { new Icon { ObjectName = "钓鱼", Type = TalkingIconType.Fishing } },
                new[] { CharacterLabel("老张", TalkingIconType.Character, GlobalString.和老张探讨钓鱼, "钓鱼", "要鱼饵"),
                        CharacterLabel("刘大妈", TalkingIconType.Npc, GlobalString.和刘大妈聊天, "洗衣服", "要鱼") },
                "发现蚯蚓", "发现泥鳅"),
            Place(templates, "山脚", GameSceanType.universal, new[] { NamedIcon(TalkingIconType.Item, "山路", "日常") },
                new[] { CharacterLabel("陶老", TalkingIconType.Character, GlobalString.和隐士探讨学问, "散步", "要肉"),
                        CharacterLabel("李二狗", TalkingIconType.Character, GlobalString.和李二狗聊天, "歇脚", "要口粮") },
                "发现野草莓", "发现蘑菇", "发现竹笋", "发现木材", "发现枸杞"),
            Place(templates, "田野", GameSceanType.universal, new[] { NamedIcon(TalkingIconType.Npc, "农民", "日常", GlobalString.和路人农民交谈, "聊过了") },
                new[] { CharacterLabel("老农", TalkingIconType.Character, GlobalString.农伯伯请教种植, "种地", "要帮忙"),
                        CharacterLabel("陈奶奶", TalkingIconType.Npc, GlobalString.和陈奶奶聊天, "乘凉", "要帮忙") },
                "发现柿子", "发现枇杷", "发现紫苏", "发现田鸡"),
            Place(templates, "印刷厂", GameSceanType.universal,
                new[] { NamedIcon(TalkingIconType.Npc, "何小芳", "日常", GlobalString.和小芳玩, "聊过了"), NamedIcon(TalkingIconType.Npc, "工人", "日常", GlobalString.帮忙卸货, "聊过了") },
                new[] { CharacterLabel("何厂长", TalkingIconType.Npc, GlobalString.听厂长抱怨, "巡厂", "要帮忙") }),
            Place(templates, "集市", GameSceanType.universal,
                new[] { NamedIcon(TalkingIconType.Npc, "肉铺", "日常"), NamedIcon(TalkingIconType.Npc, "菜摊", "日常"), NamedIcon(TalkingIconType.Npc, "杂货店", "日常"),
                        NamedIcon(TalkingIconType.Npc, "阿明", "日常"),
                        new Icon { ObjectName = "修车人", Type = TalkingIconType.EventTrigger, Name = "修车人", Activity = "日常", Trigger = "拥有二手车了", AfterTrigger = "买过车了" } },
                new[] { CharacterLabel("肥波", TalkingIconType.Npc, GlobalString.已经帮过肥波了, "收饲料") }),
        };
        // The list order matters: the first entry is the place shown at start, and it is copied in
        // as a live child of the manager.
        manager.SceanPrefabsList = places;
        Object.Instantiate(places[0], manager.transform);

        // The shop stock lists are item names.
        inventory.MeatStore = new List<string> { "鸡肉", "猪肉", "牛肉" };
        inventory.VegetableStore = new List<string> { "白菜种子", "土豆种子", "玉米种子", "白菜", "土豆" };
        inventory.杂货店 = new List<string> { "普通鱼饵", "高级鱼饵", "史丹利", "活动器材" };
        inventory.印刷厂 = new List<string> { "作业本", "普通试卷", "进阶试卷" };
    }

    /// <summary>
    /// A place with only icons gets no characters and no pickups.
    /// </summary>
    static GameScean Place(GameObject templates, string name, GameSceanType type, params Icon[] icons) =>
        Place(templates, name, type, icons, new (string, TalkingIconType, GlobalString, string[])[0]);

    static GameScean Place(GameObject templates, string name, GameSceanType type, Icon[] icons,
        (string character, TalkingIconType type, GlobalString limit, string[] states)[] characters, params string[] pickups)
    {
        GameObject place = new GameObject(name);
        // Parenting comes before AddComponent. That way the new GameScean is added under the
        // inactive root and is not woken.
        place.transform.SetParent(templates.transform, false);
        GameScean scean = place.AddComponent<GameScean>();
        scean.sceanType = type;
        scean.PlaceName = name;
        scean.LabelDisplayInfoList = new List<LabelDisplayInfo>();
        foreach (Icon icon in icons) MakeIcon(place, icon);
        foreach (var c in characters)
        {
            // Labels are numbered from 1 in the order they are added, so at 湖边 老张 is 1 and 刘大妈 is
            // 2.
            var label = new LabelDisplayInfo { LabelNum = scean.LabelDisplayInfoList.Count + 1, LabelName = c.character, labelType = SceanLabelType.Character, CharacterName = c.character };
            foreach (string state in c.states)
            {
                // Each state becomes its own object, named character plus state, e.g. "老张" + "钓鱼"
                // gives "老张钓鱼". States starting with "要", and "收饲料", count as "委托". All others
                // count as "日常".
                GameObject item = MakeIcon(place, new Icon
                {
                    ObjectName = c.character + state, Type = c.type, Name = c.character, Activity = state.StartsWith("要") || state == "收饲料" ? "委托" : "日常",
                    Limit = c.limit, LimitAfter = "聊过了",
                });
                CharacterStatInfo info = item.AddComponent<CharacterStatInfo>();
                info.CharacterName = c.character;
                info.CharacterStatName = state;
                // Only Character icons get the affinity marker. Npc characters show none.
                if (c.type == TalkingIconType.Character) Mark(item, ShowGameSceanInformType.好感度, c.character);
                label.LabelItem.Add(item);
            }
            scean.LabelDisplayInfoList.Add(label);
        }
        // The pickup object is made only where pickups are listed. Its AppearRate of 1 is passed
        // through as given.
        if (pickups.Length > 0)
        {
            GameObject pickup = new GameObject(name + "拾取");
            pickup.transform.SetParent(place.transform, false);
            pickup.AddComponent<BoxCollider2D>();
            RandomEventBtn btn = pickup.AddComponent<RandomEventBtn>();
            btn.RandomEventContent = pickups;
            btn.AppearRate = 1;
            btn.EventName = name + "拾取";
            Wiring.Fill(pickup);
        }
        Wiring.Fill(place);
        return scean;
    }

    static GameObject MakeIcon(GameObject place, Icon icon)
    {
        GameObject go = new GameObject(icon.ObjectName);
        go.transform.SetParent(place.transform, false);
        go.AddComponent<BoxCollider2D>();
        TalkingIcon t = go.AddComponent<TalkingIcon>();
        t.talkingIconType = icon.Type;
        // The shown name falls back to the object name.
        t.Name = icon.Name ?? icon.ObjectName;
        t.TargetPlaceName = icon.TargetPlace ?? "";
        t.ActivityName = icon.Activity ?? "";
        if (icon.Limit != null)
        {
            // A limit makes the icon usable once per day: LimitTime is 1, and the day's flag is
            // the given GlobalString.
            t.IsThisActivityHasOneDayTimeLimit = true;
            t.globalString = icon.Limit.Value;
            t.LimitTime = 1;
            t.OutOfLimitActivity = icon.LimitAfter;
        }
        t.EventTriggetName = icon.Trigger ?? "";
        t.OutOfEventTriggetActivity = icon.AfterTrigger ?? "";
        if (icon.Marker != null) Mark(go, icon.Marker.Value);
        Wiring.Fill(go);
        return go;
    }

    /// <summary>The scene's marker on an icon: the count or the affinity it shows, the icon hidden while there is nothing to read.</summary>
    static void Mark(GameObject icon, ShowGameSceanInformType type, string character = "")
    {
        ShowGameSceanImformation marker = icon.AddComponent<ShowGameSceanImformation>();
        marker.informType = type;
        marker.CharacterName = character;
        marker.TargetObject = icon;
        // The marker writes to a TextMesh on the icon itself, and its target object is the icon
        // too.
        marker.TargetText = icon.AddComponent<TextMesh>();
    }
}
