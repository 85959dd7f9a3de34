/*
 * Loads characters from the CharacterSetting XML, holds their relationship and bond-level state,
 * and picks each character's daily state and any delegate requests. CharacterManager.LoadCharacter
 * builds one Character per XML node, with a MainPlace holding its possible CharacterStat entries
 * and, for favorite characters, a Fetters object holding its Fetter levels.
 * DetaimineTodayCharacterStat then assigns every character a CurrentCharacterStat for the day by
 * reading the prefix of each stat's statMode. A Delegate stat names a method that Invoke calls by
 * name; that method posts a note and adds a CharacterDelegate to TodayDelegate. Saved progress is
 * restored afterwards through CharacterSaver and Character.LoadCharacter.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;
using UnityEngine.UI;
using System.Globalization;

//主场景（酒吧，钓鱼场）
public class MainPlace
{

    /// <summary>
    /// Every state this character can take, one per Stat node under its MainPlace element in the
    /// XML.
    /// </summary>
    public List<CharacterStat> CharacterStatList = new List<CharacterStat>();
    

    public MainPlace(List<CharacterStat> CharacterStatList)
    {

        // Keeps the caller's list object itself, so the loader's list and this field are the same
        // instance.
        this.CharacterStatList = CharacterStatList;
    }

}
#region 角色状态
//角色状态
[System.Serializable]
public class CharacterStat
{
    /// <summary>
    /// statMode is read elsewhere as a prefix and an argument split by a full-width colon; the
    /// manager recognises the prefixes Random, EventDay and Delegate.
    /// </summary>
    public string StatName;
    /// <summary>
    /// 这个角色出现在哪个场景
    /// </summary>
    public string PlaceName;
    /// <summary>
    /// 这个角色在本场景中的状态方式
    /// </summary>
    public string statMode;

    public CharacterStat(string StatName,string PlaceName, string statMode)
    {
 
        this.statMode = statMode;
        this.PlaceName = PlaceName;
        this.StatName = StatName;
    }
}
#endregion

#region 羁绊相关

/// <summary>
/// Bond levels of one favorite character; only characters marked isFavorite in the XML get an
/// instance, and the others have a null CharacterFetters.
/// </summary>
public class Fetters//羁绊
{
    /// <summary>
    /// Level already reached; 0 means none yet, so the first level looked up is Level 1.
    /// </summary>
    public int CurrentLevel = 0;


    public List<Fetter> FetterList = new List<Fetter>();

    //Fetters中的字段经过XMl文件的加载进行初始化
    public Fetters(List<Fetter> fetterList)
    {
        CurrentLevel = 0;
        // Stores the loaded list as is; lookups below scan it by Level, so its order does not
        // matter.
        FetterList = fetterList;
    }
    //一级羁绊需要被单独建立羁绊
    public void FettersUpgrade()
    {
        //The currentLevel increase When Talked
        CurrentLevel += 1;

        // Increments the level first, then applies every entry whose Level equals the new level,
        // so two entries with the same Level would both run.
        foreach (Fetter fetter in FetterList)
        {
            if (fetter.Level == CurrentLevel)
            {
                // Effect must hold a kind and a value separated by a full-width colon; only the
                // collection kind has an action here, and effects[1] must exist for it.
                string[] effects = fetter.Effect.Split('：');
                string featureEffect = effects[0];
                if (featureEffect == "收藏品")
                {
                    // Grants the item, queues a reward event describing it, and then shows the
                    // bond dialogue as spoken by the character currently being chatted with, so a
                    // current chatting character must be set.
                    InventoryManager.Instance.GainColection(effects[1]);
                    DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "获得了收藏品：\n" + effects[1]+"："+ InventoryManager.Instance.GetGoodDescript(effects[1])));
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, fetter.Dialogue, DialogeManeger.Instance.CurrentChattingCha.GetCharacterName, null);
                }
            }
        }
    }

    /// <summary>
    /// Checks fame only, not relationship: the first entry whose Level is CurrentLevel + 1 decides
    /// the answer by itself.
    /// </summary>
    public bool IsFettersUpgrade()
    {
        int NextLevel = CurrentLevel + 1;
        foreach (Fetter fetter in FetterList)
        {
            if (fetter.Level == NextLevel)
            {
                // For example, with Fame 30 and a next-level FameNeed of 50 this returns false,
                // and with Fame 50 it returns true.
                if (Player.Instance.Fame >= fetter.FameNeed)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // No entry for the next level, such as after the last level is reached, means no upgrade
        // is possible.
        return false;
    }

    /// <summary>
    /// 返回下一阶段羁绊需要的好感度
    /// </summary>
    /// <returns></returns>
    public int GetNextFetterRelationshipNeed()
    {
        // Returns the Relationship threshold of the first entry at the next level.
        foreach (Fetter fetter in FetterList)
        {
            if (fetter.Level == CurrentLevel + 1)
            {
                return fetter.Relationship;
            }
        }
        // With no next level the result is 110, above the 0–100 relationship range, so a
        // relationship can never equal it and it never caps gains.
        return 110;
    }
    /// <summary>
    /// 返回下一阶段羁绊需要的名声值
    /// </summary>
    /// <returns></returns>
    public int GetNextFetterFameNeed()
    {
        foreach (Fetter fetter in FetterList)
        {
            if (fetter.Level == CurrentLevel + 1)
            {
                return fetter.FameNeed;
            }
        }
        // With no next level no fame is required.
        return 0;
    }

    void SetFettersLevel()
    {

    }
}

/// <summary>
/// One bond level as read from a Fetter element: Level, RelationShip and FameNeed attributes, plus
/// Effect and Dialouge child elements.
/// </summary>
public struct Fetter
{
    public int Level;
    public int Relationship;
    public int FameNeed;
    public string Dialogue;
    public string Effect;
    public Fetter(int Level, int Relationship, int FameNeed, string Dialogue, string Effect)
    {
        this.Level = Level;
        this.Relationship = Relationship;
        this.FameNeed = FameNeed;
        this.Effect = Effect;
        this.Dialogue = Dialogue;
    }

    public void DoFetterEffect()
    {
        string[] effects = Effect.Split('：');
        string featureEffect = effects[0];

        if (featureEffect == "藏品")
        {

        }




    }

}

#endregion

#region Character
/// <summary>
/// A villager, created by CharacterManager.LoadCharacter; relationship, bond level and current
/// state are the parts restored from a save.
/// </summary>
public class Character
{
    public bool IsFavorite = false;
    /// <summary>
    /// 情谊等级
    /// </summary>
    public Fetters CharacterFetters;
    //角色的主场所
    public MainPlace CharacterMainPlace;
    public float SendMessageRate;
    protected string characterName;
    /// <summary>
    /// Kept within 0–100 by GainRelationship and also held at the next bond level's threshold until
    /// that bond is reached.
    /// </summary>
    protected int Relationship = 0;
    protected CharacterSex characterSex;

    //角色当前的属性
    public CharacterStat CurrentCharacterStat;

    //这两个构造函数在character初始化时进行初始化
    public Character(string CharacterName,bool IsFavorite, string sex, int favoriteDegree, Fetters characterFetters, MainPlace mainPlace)
    {
        this.IsFavorite = IsFavorite;
        this.characterName = CharacterName;
        // Enum.Parse throws if the sex text is not the name of a CharacterSex member, and the
        // match is case-sensitive.
        this.characterSex = (CharacterSex)Enum.Parse(typeof(CharacterSex), sex);
        this.Relationship = favoriteDegree;

        this.CharacterFetters = characterFetters;
        this.CharacterMainPlace = mainPlace;
    }

    /// <summary>
    /// For non-favorite characters: no Fetters, so the relationship methods below, which read
    /// CharacterFetters, are only usable on favorite characters.
    /// </summary>
    public Character(string CharacterName, bool IsFavorite, string sex,MainPlace mainPlace)
    {
        this.IsFavorite = IsFavorite;
        this.characterName = CharacterName;
        this.characterSex = (CharacterSex)Enum.Parse(typeof(CharacterSex), sex);
        this.Relationship = 0;
        this.CharacterFetters = null;
        this.CharacterMainPlace = mainPlace;
    }

    //读取Character
    public void LoadCharacter(CharacterSaver characterSaver)
    {
        // Only favorite characters restore relationship and bond level, since non-favorite ones
        // have no Fetters to write into.
        if (IsFavorite)
        {
            Relationship = characterSaver.Relationship;
            CharacterFetters.CurrentLevel = characterSaver.FetterLevel;
            CurrentCharacterStat = characterSaver.CharacterCurrentStat;
        }
        else
        {
            CurrentCharacterStat = characterSaver.CharacterCurrentStat;
        }


    }

    public string GetCharacterName
    {
        get
        {
            return characterName;
        }

    }
    public int GetRelationship
    {
        get
        {
            return Relationship;
        }
    }

    public CharacterSex GetCharacterSex
    {
        get
        {
            return characterSex;
        }
    }

    //判断是否可以建立新的羁绊

    public bool IsRelationshipUpdate()
    {
        // True only when the relationship sits exactly on the next threshold, which is where
        // GainRelationship holds it.
        int needRelationship = CharacterFetters.GetNextFetterRelationshipNeed();
        if (Relationship == needRelationship)
        {
            return true;
        }
        return false;

    }


    /// <summary>
    /// Adds relationship in steps that stop at each bond threshold, posting a message through the
    /// dialogue manager for every outcome.
    /// </summary>
    public void GainRelationship(int Value)
    {
        // At the overall maximum, nothing is added.
        if (Relationship == 100)
        {
            DialogeManeger.Instance.RewardStackAdd("好感度已满");
            return;
        }
        int NextUpState = CharacterFetters.GetNextFetterRelationshipNeed();
        // Already held at the threshold: further gains are refused until FettersUpgrade raises
        // CurrentLevel and with it the next threshold.
        if (Relationship == NextUpState)
        {
            DialogeManeger.Instance.RewardStackAdd("好感度暂时达到上限");
            return;
        }
        // Example: Relationship 40, next threshold 50, Value 15 gives 55 here, which the block
        // below lowers to 50 and reports as the temporary cap.
        Relationship = Mathf.Clamp(Relationship + Value, 0, 100);
        DialogeManeger.Instance.RewardStackAdd("好感度增加+" + Value);
        if (Relationship >= NextUpState)
        {
            Relationship= NextUpState;
            DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "你和"+ this.characterName + "的好感度暂时达到了上限。你们需要增进感情来解锁好感度的下一阶段。"));
        }
        

    }

}

/// <summary>
/// Serializable snapshot of one character's saved progress, the values Character.LoadCharacter
/// copies back.
/// </summary>
[System.Serializable]
public class CharacterSaver
{
    public string CharacterName;
    public int Relationship;
    public int FetterLevel;
    public CharacterStat CharacterCurrentStat;

    public CharacterSaver(string CharacterName, int Relationship, int FetterLevel,CharacterStat characterStat)
    {
        this.CharacterName = CharacterName;
        this.Relationship = Relationship;
        this.FetterLevel = FetterLevel;
        this.CharacterCurrentStat = characterStat;
    }
}

#endregion
#region 委托

/// <summary>
/// A request posted for the day: Need holds the raw item and count text, NeedStr the display form
/// wrapped in dollar signs.
/// </summary>
[System.Serializable]
public class CharacterDelegate
{
    public string CharacterName;
    public string DelegateName;
    public string Need;
    public string NeedStr;

    public CharacterDelegate(string CharacterName,string DelegateName,string Need,string NeedStr)
    {
        this.CharacterName = CharacterName;
        this.DelegateName = DelegateName;
        this.Need = Need;
        this.NeedStr = NeedStr;
    }
}

#endregion
#region 角色管理

/// <summary>
/// Scene singleton that owns every Character, loads them from XML, and rolls each day's states and
/// delegates.
/// </summary>
public class CharacterManager : MonoBehaviour
{

    public static CharacterManager Instance;
    public List<Character> CharacterList = new List<Character>(); //包含所有角色
    /// <summary>
    /// Filled by the delegate methods below each day and cleared at the start of
    /// DetaimineTodayCharacterStat.
    /// </summary>
    public List<CharacterDelegate> TodayDelegate = new List<CharacterDelegate>();

    //通过查询字典角色名返回角色类
    public Character GetCharacter(string characterName)
    {
        // Linear search by exact name; the first match wins and null is returned when none
        // matches.
        foreach (Character character in CharacterList)
        {
            if (character.GetCharacterName == characterName)
            {
                return character;
            }
        }
        return null;
    }

    /// <summary>
    /// The first instance to wake becomes Instance; later ones leave it unchanged.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    //通过数据语言加载角色及角色的羁绊和委托
    public void LoadCharacter()
    {
        XmlDocument xmlDocument = new XmlDocument();
        // The XML must contain Character elements, each with an isFavorite attribute, a Name
        // attribute, a Sex child and a MainPlace child, and Fetters when favorite.
        XmlNode rootnode = GameManager.LoadXml("CharacterSetting");

        //加载每个角色的具体设定
        XmlNodeList CharacterList = rootnode.SelectNodes("descendant::Character");
        foreach (XmlNode characterNode in CharacterList)
        {
            string sex = characterNode.SelectSingleNode("./Sex").InnerText;
            // GetAttribute gives an empty string when the attribute is missing, which Boolean
            // conversion rejects, so isFavorite must be present as true or false.
            bool isFavorite = Convert.ToBoolean((characterNode as XmlElement).GetAttribute("isFavorite"));
            string characterName = (characterNode as XmlElement).GetAttribute("Name");
            Fetters fetters = null;
            //加载羁绊，如果不是羁绊格式，直接设置羁绊为null          
            if (isFavorite)
            {
                // A favorite character's Fetters element must exist, or SelectSingleNode yields
                // null here.
                XmlNodeList Fetters = characterNode.SelectSingleNode("./Fetters").SelectNodes("descendant::Fetter");
                //一个FetterList其实就是一个角色的所有羁绊等级
                List<Fetter> FetterList = new List<Fetter>();
                foreach (XmlNode fetterNode in Fetters)
                {
                    XmlElement fetterElement = fetterNode as XmlElement;
                    // Level, RelationShip and FameNeed must be integer text; int.Parse throws
                    // otherwise.
                    int Level = int.Parse(fetterElement.GetAttribute("Level"));
                    int Relationship = int.Parse(fetterElement.GetAttribute("RelationShip"));
                    int FameNeed = int.Parse(fetterElement.GetAttribute("FameNeed"));

                    string Effect = fetterNode.SelectSingleNode("./Effect").InnerText;
                    string Dialogue = fetterNode.SelectSingleNode("./Dialouge").InnerText;
                    Fetter fetterToAdd = new Fetter(Level, Relationship, FameNeed,Dialogue, Effect);
                    FetterList.Add(fetterToAdd);
                }

                fetters = new Fetters(FetterList);
            }

            // Every character, favorite or not, needs a MainPlace element; each Stat under it
            // needs a StatMode child.
            XmlNodeList Stats = characterNode.SelectSingleNode("./MainPlace").SelectNodes("descendant::Stat");
            List<CharacterStat> characterStatsList = new List<CharacterStat>();
            foreach (XmlNode statNode in Stats)
            {
                XmlElement statElement = statNode as XmlElement;
                string StatName = statElement.GetAttribute("StatName");
                string PlaceName= statElement.GetAttribute("PlaceName");
                
                string statMode = statNode.SelectSingleNode("./StatMode").InnerText;
                CharacterStat statToAdd = new CharacterStat(StatName,  PlaceName,  statMode);
                characterStatsList.Add(statToAdd);
            }
            MainPlace MainPlace = new MainPlace(characterStatsList);
  
            // Favorite characters start at relationship 0; saved values arrive later through
            // Character.LoadCharacter.
            if (isFavorite)
            {
                //初始化角色对象，包括它的羁绊
                Character CharacterToAdd = new Character(characterName, isFavorite, sex, 0, fetters, MainPlace);
                //初始化角色对应的状态
                this.CharacterList.Add(CharacterToAdd);
                Debug.Log("Running1");
            }
            else
            {
                Character CharacterToAdd = new Character(characterName, isFavorite, sex, MainPlace);
                //初始化角色对应的状态
                this.CharacterList.Add(CharacterToAdd);
                Debug.Log("Running1");
            }



        }
    }
    //加载今日场景状态和委托
    public void DetaimineTodayCharacterStat()
    {
        // Both lists are refilled by the delegate methods this run invokes, so they are cleared
        // first.
        TodayDelegate.Clear();//清空之前的委托
        DialogeManeger.Instance.TodayNoteList.Clear();//加载之前清空留言
        //第一天所有人都加上随机状态
        if (GameManager.Instance.Timer.Day == 1 && GameManager.Instance.Timer.Year == 1)
        {
            // On day 1 of year 1 every character takes its Random stat without the probability
            // roll, and no delegates are picked; characters without one keep their current stat,
            // and with several Random stats the last one in the list wins.
            foreach (Character character in CharacterList)
            {
                foreach(CharacterStat characterStat in character.CharacterMainPlace.CharacterStatList)
                {
                    if (characterStat.statMode.Split('：')[0] == "Random")
                    {
                        character.CurrentCharacterStat = characterStat;
                    }
                }
                
            }

        }
        else
        {
            #region 清空角色的当前状态以便重加载
            // On other days all stats are cleared first, so a character who matches nothing below
            // ends the day with a null stat.
            List<Character> RandomCharacter = new List<Character>();
            foreach(Character character in CharacterList)
            {
                character.CurrentCharacterStat = null;
            }
            #endregion

            #region 判断18(刘大妈)为首的节日角色
            foreach (Character character in CharacterList)
            {
                bool IsEventDay = false;
                foreach (CharacterStat characterStat in character.CharacterMainPlace.CharacterStatList)
                {
                    string[] description = characterStat.statMode.Split('：');
                    if (description[0] == "EventDay")
                    {

                        // An EventDay stat applies when its argument equals the text of today's
                        // festival; such characters skip the random rounds.
                        if (description[1] == GameManager.Instance.Timer.TodayFestival.ToString())
                        {
                            character.CurrentCharacterStat = characterStat;
                            IsEventDay = true;
                        }
                    }
                }

                //如果不是节日则按比例随机发生状态
                if (!IsEventDay)
                {
                    // Characters with no festival stat today enter the pool for delegates and
                    // random states.
                    RandomCharacter.Add(character);
                }

            }
            #endregion

            #region 第一次筛选
            //加载状态为Random的角色，并按照一定概率让一些角色成为某状态
            List<int> RadomedResult = MyTool.RandomTool.RandomOutFromList(RandomCharacter.Count, RandomCharacter.Count);
            List<Character> TempCharacterList = new List<Character>();
            // The returned indices reorder the pool into TempCharacterList, so every index must
            // lie between 0 and the pool's count minus one.
            for (var i = 0; i < RadomedResult.Count; i++)
            {
                TempCharacterList.Add(RandomCharacter[RadomedResult[i]]);
            }

            // Random.Range with ints excludes the upper bound, so the index is 0–4: no delegates
            // one time in five, one delegate three times in five, and two delegates one time in
            // five.
            int[] DelegateAmont = { 0, 1, 1, 1, 2 };

            // Indices into TempCharacterList of the characters who post a delegate today.
            List<int> TodayDeleGate = MyTool.RandomTool.RandomOutFromList(DelegateAmont[UnityEngine.Random.Range(0, DelegateAmont.Length)], TempCharacterList.Count);
            List<Character> alreadyInvokeCharacter = new List<Character>();
            for (var i = 0; i < TodayDeleGate.Count; i++)
            {
                var tempCharacter = TempCharacterList[TodayDeleGate[i]];
                foreach (CharacterStat characterStat in tempCharacter.CharacterMainPlace.CharacterStatList)
                {
                    string[] description = characterStat.statMode.Split('：');
                    if (description[0] == "Delegate")
                    {
                        tempCharacter.CurrentCharacterStat = characterStat;
                        // The stat's argument is a method name on this component, such as the
                        // delegate methods below, called through Unity's Invoke; an unknown name
                        // posts nothing.
                        Invoke(description[1], 0);

                        alreadyInvokeCharacter.Add(tempCharacter);
                    }
                }

            }
            //如果角色执行委托了就移出临时列表
            foreach (Character character in alreadyInvokeCharacter)
            {
                // Characters who posted a delegate are taken out, so the Random round below cannot
                // overwrite their Delegate stat.
                TempCharacterList.Remove(character);
            }

            //此轮没有执行委托的角色根据概率随机成为随机类型
            foreach (Character character in TempCharacterList)
            {
                foreach (CharacterStat characterStat in character.CharacterMainPlace.CharacterStatList)
                {
                    string[] description = characterStat.statMode.Split('：');
                    if (description[0] == "Random")
                    {
                        // The argument is a probability parsed with invariant culture, so it needs
                        // a dot decimal: with 0.3, Random.value below 0.3 (about 30% of days) sets
                        // the stat and otherwise it is cleared.
                        if (UnityEngine.Random.value < float.Parse(description[1], CultureInfo.InvariantCulture))
                        {
                            character.CurrentCharacterStat = characterStat;
                        }
                        else
                        {
                            character.CurrentCharacterStat = null;
                        }
                    }
                }
            }
            #endregion
        }
      


    }


    #region 今日委托
    /// <summary>
    /// Each delegate method below is reached only by Invoke with its own name, and the DelegateName
    /// it records repeats that name.
    /// </summary>
    public void 刘大妈要鱼()
    {
        string[] itemList = { "鲈鱼：1", "禾花鱼：1", "禾花鱼：1", "鲫鱼：1", "鲫鱼：1" };
        // Repeated entries weight the pick: two of the five entries are the same fish, so that
        // fish comes up two times in five.
        string itemTryingToSell = itemList[UnityEngine.Random.Range(0, itemList.Length)];
        string[] itemInfo = itemTryingToSell.Split('：');
        //留言显示
        Node note = new Node("刘大妈", "今天咱那孙女想吃<color=red>" + itemInfo[0] + "</color>了，哪位父老乡亲家里有<color=red>" + itemInfo[0] + itemInfo[1] + "条</color>的，记得来湖边找咱啊，不会亏待你的！");
        DialogeManeger.Instance.TodayNoteList.Add(note);
        //实现
        CharacterDelegate getFish = new CharacterDelegate("刘大妈", "刘大妈要鱼", itemTryingToSell, "$" + itemInfo[0] + itemInfo[1] + "$");
        // Need keeps the chosen text unsplit, while NeedStr wraps name and count in dollar signs
        // for display.
        TodayDelegate.Add(getFish);
    }

    public void 老张要鱼饵()
    {
        string[] itemList = { "蚯蚓：3" };
        string itemTryingToSell = itemList[UnityEngine.Random.Range(0, itemList.Length)];
        string[] itemInfo = itemTryingToSell.Split('：');
        //展示留言
        Node node = new Node("老张", "俺今天准备去湖边钓一整天的鱼，怕准备的鱼饵不够，哪位大哥大姐家里有多余的鱼饵的，欢迎来湖边找俺！");
        DialogeManeger.Instance.TodayNoteList.Add(node);

        // Only one entry exists, so this request always asks for the same bait and count.
        CharacterDelegate getBiat = new CharacterDelegate("老张", "老张要鱼饵", itemTryingToSell, "$" + itemInfo[0] + itemInfo[1] + "条$");
        TodayDelegate.Add(getBiat);
    }

    public void 李二狗要口粮()
    {
        string[] itemList = { "柿子：3", "野草莓：3" };
        string itemTryingToSell = itemList[UnityEngine.Random.Range(0, itemList.Length)];
        string[] itemInfo = itemTryingToSell.Split('：');
        Node node = new Node("李二狗", "今天上山口粮带少了，哪位能给二狗我捎来<color=red>" + itemInfo[0] + itemInfo[1] + "个</color>！我就在山脚等着，来<color=red>山脚</color>找我");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate getFoods = new CharacterDelegate("李二狗", "李二狗要口粮", itemTryingToSell, "$" + itemInfo[0] + itemInfo[1] + "个$");
        TodayDelegate.Add(getFoods);
    }

    public void 陶老要肉()
    {
        string[] itemList = { "牛肉：1", "猪肉：1", "鸡肉：2" };
        string itemTryingToSell = itemList[UnityEngine.Random.Range(0, itemList.Length)];
        string[] itemInfo = itemTryingToSell.Split('：');
        Node node = new Node("陶老", "吃素多日，浑然发现已不知肉味，奈何家中不养鸡不养鸭，哪位好心人能给我带来<color=red>" + itemInfo[0] + itemInfo[1] + "份</color>，也让我老人家吃顿荤菜。我在<color=red>山脚</color>等着");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate getMeat = new CharacterDelegate("陶老", "陶老要肉", itemTryingToSell, "$" + itemInfo[0] + itemInfo[1] + "份$");
        TodayDelegate.Add(getMeat);
    }

    public void 何厂长要帮忙()
    {
        Node node = new Node("何厂长", "害呀！今天厂里突然来了一个大订单，奈何我昨天一冲动给工人们放了个假，今天人手严重不足啊，村子里有空的人快来帮帮我吧！有报酬，不白干！我在<color=red>印刷厂</color>等你！");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate factory = new CharacterDelegate("何厂长", "何厂长要帮忙", "sdf", "<color=red> 份</color>");
        TodayDelegate.Add(factory);
    }

    public void 陈奶奶要帮忙()
    {
        Node node = new Node("陈奶奶", "唉，人老了跟不上时代咯。最近我孙子他越来越不愿意和我玩了。不知道有没有人愿意来帮老人家带一下孙子，半天也行啊唉。就在<color=red>田野</color>这里。");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate rest = new CharacterDelegate("陈奶奶", "陈奶奶要帮忙", "sdf", "<color=red> 份</color>");
        TodayDelegate.Add(rest);
    }

    public void 老农要帮忙()
    {
        Node node = new Node("老农", "今日丰收，咱一个人忙不过来，有无兄弟姐妹下地里来帮个忙。收成分你一些！别忘了咱在<color=red>田野</color>这里。");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate rest = new CharacterDelegate("老农", "老农要帮忙", "sdf", "<color=red> 份</color>");
        TodayDelegate.Add(rest);
    }

    public void 肥波委托()
    {
        // Same weighting as above: each vegetable listed twice is picked two times in five, the
        // single entry one time in five.
        string[] itemList = { "白菜：8","白菜：8", "土豆：6","土豆：6", "玉米：4" };
        string itemTryingToSell = itemList[UnityEngine.Random.Range(0, itemList.Length)];
        string[] itemInfo = itemTryingToSell.Split('：');
        Node node = new Node("肥波", "江湖救急，江湖救急，俺家里的饲料不够用啦，哪个家里有<color=red>" + itemInfo[0] + itemInfo[1] +"个</color>的，快来<color=red>市集</color>找俺啊，高价收！");
        DialogeManeger.Instance.TodayNoteList.Add(node);
        CharacterDelegate rest = new CharacterDelegate("肥波", "肥波委托",itemTryingToSell , "$" + itemInfo[0] + itemInfo[1] + "个$");
        TodayDelegate.Add(rest);
    }


    #endregion
}

#endregion


/// <summary>
/// Holds a character name and a stat name as plain strings for a scene object.
/// </summary>
public class CharacterStatInfo : MonoBehaviour
{
    public string CharacterName;
    public string CharacterStatName;

}
/// <summary>
/// One selectable chat option: shows its text, how often it was used and its effect, and runs the
/// given action on click.
/// </summary>
public class ChattingOption : MonoBehaviour
{

    public Text OptionContent;
    public Text OptionTalkCount;
    public Text OptionEffect;

    public void SetChattingOption(string OptionContent, Action action, string EffectDescript, int TalkingCount)
    {

        this.OptionContent.text = OptionContent;
        this.OptionTalkCount.text = "已谈过" + TalkingCount + "次";
        this.OptionEffect.text = EffectDescript;

        Button opButton = this.GetComponent<Button>();
        // Option objects are reused, so earlier listeners are removed first; otherwise one click
        // would also run every previous action.
        opButton.onClick.RemoveAllListeners();
        opButton.onClick.AddListener(() =>
        {
            action();
        });


    }

}
