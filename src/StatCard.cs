/*
 * Models a student's state card. StatCardCoefficent holds the card's tuning: a patience counter
 * with its maximum, integer weights for staying, improving or worsening, and optional forced
 * colours. On Start, StatCard reads every state from the "StudentStatSetting" XML into one list
 * per colour plus StatList. ChangeCardCoefficent must run before any coroutine or display update,
 * because they all use the coefficient object it creates. Class start picks an opening state.
 * Patience changes then count down, and once patience runs out CheckTemdency rolls whether the
 * card moves one StatType level better or worse. CardAnimate flips the card to show the new state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Per-card tuning, rebuilt each time a student is assigned to a card.
/// </summary>
public class StatCardCoefficent
{
    /// <summary>
    /// 这张卡是否初始状态有强制
    /// </summary>
    public bool 是否初始强制状态;
    /// <summary>
    /// 这张卡是否永久强制状态
    /// </summary>
    public bool 是否永久强制状态;
    /// <summary>
    /// 耐心上限，原始4，可以改变
    /// </summary>
    public int Patiant = 4;
    /// <summary>
    /// 当前状态还剩多少次状态改变
    /// </summary>
    public int NowPatience = 4;
    /// <summary>
    /// 状态变化无关常数，原始30，可以改变
    /// </summary>
    public int 状态不变常数 = 30;
    /// <summary>
    /// 向好变化相关常数，原始30，可以改变
    /// </summary>
    public int 状态变好常数 = 30;
    /// <summary>
    /// 向坏变化相关常数，原始30，可以改变
    /// </summary>
    public int 状态变差常数 = 30;
    /// <summary>
    /// 学生从积极状态掉落到另外两个状态的常数，0-1之间，越大越可能不掉落
    /// </summary>
    public float 积极状态常数;
    /// <summary>
    /// 学生从一般状态掉落到另外两个状态的常数，0-1之间，越大越可能不掉落
    /// </summary>
    public float 一般状态常数;
    /// <summary>
    /// 学生从消极状态掉落到另外两个状态的常数，0-1之间，越大越可能不掉落
    /// </summary>
    public float 消极状态常数;
    public StatColor 初始强制状态色 = StatColor.蓝;
    public StatColor 永久强制状态色 = StatColor.蓝;
    /// <summary>
    /// The points are moved between the two weights, so their total stays the same. For example,
    /// 30/30 with (true, 10) becomes 40 better and 20 worse. A negative amount moves points the
    /// other way.
    /// </summary>
    public void Set状态常数相对改变(bool 向好或者向坏, int 改变量)
    {
        // Moves points from worse to better, or from better to worse when passed false.
        if (向好或者向坏)
        {
            状态变好常数 = 状态变好常数 + 改变量;
            状态变差常数 = 状态变差常数 - 改变量;
        }
        else
        {
            状态变差常数 = 状态变差常数 + 改变量;
            状态变好常数 = 状态变好常数 - 改变量;
        }
    }
    /// <summary>
    /// A card with this flag never changes state in CheckTemdency. Only ChangeCardStatToBetter
    /// still changes it.
    /// </summary>
    public void Set永久强制状态(StatColor statColor)
    {
        是否永久强制状态 = true;
        永久强制状态色 = statColor;
    }
    /// <summary>
    /// ClassBeggin reads this flag and colour to choose the opening state.
    /// </summary>
    public void Set初始强制状态数(StatColor statColor)
    {
        是否初始强制状态 = true;
        初始强制状态色 = statColor;
    }
    /// <summary>
    /// Refills the remaining patience to the current maximum.
    /// </summary>
    public void PatienceRecover()
    {
        NowPatience = Patiant;
    }
    public void LosePatience()
    {
        NowPatience--;
    }
    public void ChangeCoefficent(float 积极常数,float 一般常数,float 消极常数)
    {
        积极状态常数 = 积极常数;
        一般状态常数 = 一般常数;
        消极状态常数 = 消极常数;
    }
}
public class StatCard : MonoBehaviour
{
    public StudentStat CurrentStat;
    public RectTransform rect;
    public Text StatNameText;
    public Text StatDescriptionText;
    public Image CardImage;
    public Text CardPatiantText;
    public float AnimateSpeed;
    public List<StudentStat> 蓝Stat = new List<StudentStat>();
    public List<StudentStat> 绿Stat = new List<StudentStat>();
    public List<StudentStat> 红Stat = new List<StudentStat>();
    public List<StudentStat> StatList = new List<StudentStat>();

    /// <summary>
    /// Null until ChangeCardCoefficent runs. PatianceChange, ClassBeggin, CheckTemdency,
    /// ChangeCardStat, ChangeCardStatToBetter and UpdateDisplay all dereference it.
    /// </summary>
    private StatCardCoefficent cardCoefficent;

    /// <summary>
    /// 根据学生信息重置卡片系数与耐心
    /// </summary>
    /// <param name="studentInfo">传入学生信息</param>
    public void ChangeCardCoefficent(StudentInfo studentInfo)
    {
        // A fresh instance drops any forced states or shifted weights from the previous student.
        // It keeps only that student's patience maximum and refills to it.
        cardCoefficent = new StatCardCoefficent();
        cardCoefficent.Patiant = studentInfo.Patiant;
        cardCoefficent.PatienceRecover();
    }
    /// <summary>
    /// 具体变更卡片信息的方法
    /// </summary>
    /// <param name="EffectText">Xml临时文件中对应的文件</param>
    private void DoEffect(string EffectText)
    {
        // Expects "key：value" pairs joined by "；", both full-width. Unknown keys are ignored. A
        // bad colour name makes Enum.Parse throw, and a non-number makes int.Parse throw.
        string[] datas = EffectText.Split('；');
        foreach (string data in datas)
        {
            string[] values = data.Split('：');
            switch (values[0])
            {
                case "状态卡始终强制":
                    cardCoefficent.Set永久强制状态((StatColor)System.Enum.Parse(typeof(StatColor), values[1]));
                    break;
                case "状态卡初始强制":
                    cardCoefficent.Set初始强制状态数((StatColor)System.Enum.Parse(typeof(StatColor), values[1]));
                    break;
                case "相对变好点数":
                    cardCoefficent.Set状态常数相对改变(true, int.Parse(values[1]));
                    break;
                case "相对变差点数":
                    cardCoefficent.Set状态常数相对改变(false, int.Parse(values[1]));
                    break;
                default:
                    break;
            }
        }
    }

    private void Start()
    {
        LoadStat();
        
    }
        /// <summary>
        /// 加载Xml，将状态信息存在StatList中
        /// </summary>
    private void LoadStat()
    {
        // Expects StudentStat elements with a Level attribute, each holding Stat children with
        // StatName, Descript and StatColor elements. Any text that does not match its enum makes
        // Enum.Parse throw.
        XmlNode rootNode = GameManager.LoadXml("StudentStatSetting");
        XmlNodeList statTypeList = rootNode.SelectNodes("descendant::StudentStat");
        foreach (XmlNode statType in statTypeList)
        {
            StatType statLevel= (StatType)System.Enum.Parse(typeof(StatType), ((XmlElement)statType).GetAttribute("Level"));
            XmlNodeList statNameList = statType.SelectNodes("descendant::Stat");
            foreach (XmlNode data in statNameList)
            {
                StatName statname = (StatName)System.Enum.Parse(typeof(StatName), data.SelectSingleNode("./StatName").InnerText);
                string statDesCript = data.SelectSingleNode("./Descript").InnerText;
                StatColor statColor= (StatColor)System.Enum.Parse(typeof(StatColor), data.SelectSingleNode("./StatColor").InnerText);
                StudentStat newStat = new StudentStat
                {
                    statType = statLevel,
                    StatName = statname,
                    Descript = statDesCript,
                    statColor = statColor,
                };
                // A colour outside red, green and blue goes only into StatList, so the random
                // picks in ClassBeggin never choose it.
                switch (statColor)
                {
                    case StatColor.红:
                        红Stat.Add(newStat);
                        break;
                    case StatColor.绿:
                        绿Stat.Add(newStat);
                        break;
                    case StatColor.蓝:
                        蓝Stat.Add(newStat);
                        break;
                }
                StatList.Add(newStat);
            }

        }
    }

    /// <summary>
    /// 增加和扣除耐心，状态崩溃时，改变状态
    /// </summary>
    /// <param name="amount">耐心量</param>
    /// <returns></returns>
    public IEnumerator PatianceChange(int amount) 
    {
        // A negative amount costs patience. Once it falls below 1, patience refills and the state
        // is rolled. For example, 2 with amount -2 gives 0, so it refills and rolls.
        cardCoefficent.NowPatience = cardCoefficent.NowPatience + amount;
        UpdateDisplay();
        if (cardCoefficent.NowPatience < 1)
        {
            cardCoefficent.PatienceRecover();
            Temdency newTemdency = CheckTemdency();
            switch (newTemdency)//检查是否有性格倾向，向好或者向坏
            {
                case Temdency.不变:
                    yield return null;
                    break;
                case Temdency.变坏:
                    // A higher StatType number counts as worse here. If no state exists at the
                    // target level, CurrentStat stays the same but the flip animation still plays.
                    int targetLevel = (int)CurrentStat.statType + 1;
                    List<StudentStat> worseStats = new List<StudentStat>();
                    foreach (StudentStat data in StatList)
                    {
                        if ((int)data.statType == targetLevel)
                        {
                            worseStats.Add(data);
                        }
                    }
                    if (worseStats.Count > 0)
                    {
                        CurrentStat = worseStats[Random.Range(0, worseStats.Count)];
                    }
                    yield return StartCoroutine(CardAnimate());
                    break;
                case Temdency.变好:
                    targetLevel = (int)CurrentStat.statType - 1;
                    List<StudentStat> betterStats = new List<StudentStat>();
                    foreach (StudentStat data in StatList)
                    {
                        if ((int)data.statType == targetLevel)
                        {
                            betterStats.Add(data);
                        }
                    }
                    if (betterStats.Count > 0)
                    {
                        CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
                    }
                    yield return StartCoroutine(CardAnimate());

                    break;

            }
        }
        // Called a second time because a refill above may have changed the number.
        UpdateDisplay();
    }

    /// <summary>
    /// 课堂开始调用
    /// </summary>
    public IEnumerator ClassBeggin()
    {
        cardCoefficent.PatienceRecover();//回复耐心
        UpdateDisplay();
        if (cardCoefficent.是否初始强制状态)//如果这张卡初始状态强定，则状态按照强定状态设置
        {
            switch (cardCoefficent.初始强制状态色)
            {
                case StatColor.红:
                    // The chosen colour's list must hold at least one state, or the index throws.
                    CurrentStat = 红Stat[Random.Range(0, 红Stat.Count)];
                    break;
                case StatColor.绿:
                    CurrentStat = 绿Stat[Random.Range(0, 绿Stat.Count)];
                    break;
                case StatColor.蓝:
                    CurrentStat = 蓝Stat[Random.Range(0, 蓝Stat.Count)];
                    break;
            }
        }
        else//随机状态，25%的概率是积极状态
        {
            // Without a forced colour, 25% of class starts open green and 75% blue. Red is never
            // chosen here.
            if (Random.value < 0.25)
            {
                CurrentStat = 绿Stat[Random.Range(0, 绿Stat.Count)];
            }
            else
            {
                CurrentStat = 蓝Stat[Random.Range(0, 蓝Stat.Count)];
            }
        }
        yield return StartCoroutine(CardAnimate());
    }
    /// <summary>
    /// 根据概率检查状态是否改变，改变成什么样状态
    /// </summary>
    /// <returns></returns>
    public Temdency CheckTemdency()
    {
        if (cardCoefficent.是否永久强制状态)
        {
            return Temdency.不变;
        }
        // This is a weighted roll. With the default 30/30/30, the draw is 0–89: 0–29 stays, 30–59
        // improves, 60–89 worsens. After shifting 10 points toward better, the ranges become 0–29,
        // 30–69 and 70–89.
        int randomRange = cardCoefficent.状态不变常数 + cardCoefficent.状态变好常数 + cardCoefficent.状态变差常数;
        int random = Random.Range(0, randomRange);
        if (random < cardCoefficent.状态不变常数)
        {
            return Temdency.不变;
        }
        if (random < cardCoefficent.状态不变常数 + cardCoefficent.状态变好常数)
        {
            return Temdency.变好;
        }
        return Temdency.变坏;
    }
    /// <summary>
    /// 状态动画，负责改变卡片状态，以及改变卡片显示信息
    /// </summary>
    /// <returns></returns>
    public IEnumerator ChangeCardStat()
    {
        // Unlike PatianceChange, this triggers at 1 rather than below 1. With a maximum of 4, the
        // calls go 4→3, 3→2, 2→1, and the fourth call rolls and refills.
        if (cardCoefficent.NowPatience <= 1)//检测耐心，为1时，改变卡片状态，根据概率
        {
            cardCoefficent.PatienceRecover();
            Temdency newTemdency = CheckTemdency();
            switch (newTemdency)
            {
                case Temdency.不变:
                    yield return null;
                    break;
                case Temdency.变坏:
                    int worseLevel = (int)CurrentStat.statType + 1;
                    List<StudentStat> worseStats = new List<StudentStat>();
                    foreach (StudentStat data in StatList)
                    {
                        if ((int)data.statType == worseLevel)
                        {
                            worseStats.Add(data);
                        }
                    }
                    if (worseStats.Count > 0)
                    {
                        CurrentStat = worseStats[Random.Range(0, worseStats.Count)];
                    }
                    yield return StartCoroutine(CardAnimate());
                    break;
                case Temdency.变好:
                    int betterLevel = (int)CurrentStat.statType - 1;
                    List<StudentStat> betterStats = new List<StudentStat>();
                    foreach (StudentStat data in StatList)
                    {
                        if ((int)data.statType == betterLevel)
                        {
                            betterStats.Add(data);
                        }
                    }
                    if (betterStats.Count > 0)
                    {
                        CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
                    }
                    yield return StartCoroutine(CardAnimate());

                    break;

            }
        }
        else
        {
            cardCoefficent.LosePatience();
        }
        UpdateDisplay();

    }
    /// <summary>
    /// 更新显示
    /// </summary>
    private void UpdateDisplay()
    {
        CardPatiantText.text ="耐心："+cardCoefficent.NowPatience.ToString();
    }

    /// <summary>
    /// 改为积极状态
    /// </summary>
    /// <returns></returns>
    public IEnumerator ChangeCardStatToBetter()
    {
        // Ignores both the roll and the permanent force, moving straight to a state one level
        // better. Patience refills only after the flip finishes.
        int betterLevel = (int)CurrentStat.statType - 1;
        List<StudentStat> betterStats = new List<StudentStat>();
        foreach (StudentStat data in StatList)
        {
            if ((int)data.statType == betterLevel)
            {
                betterStats.Add(data);
            }
        }
        if (betterStats.Count > 0)
        {
            CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
        }
        yield return StartCoroutine(CardAnimate());
        cardCoefficent.PatienceRecover();
        UpdateDisplay();
    }
    /// <summary>
    /// 状态动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator CardAnimate()
    {
        CardActive();
        // The width steps by AnimateSpeed per frame, so a 200-wide card at speed 10 takes about 20
        // frames each way. AnimateSpeed must be positive for either loop to end.
        float OriginalSize = rect.sizeDelta.x;
        while (rect.sizeDelta.x > 0)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x - AnimateSpeed, rect.sizeDelta.y);
            yield return null;

        }
        // The text and colour are swapped while the card is at zero width, so the change is hidden
        // mid-flip.
        StatNameText.text = CurrentStat.StatName.ToString();
        StatDescriptionText.text = CurrentStat.Descript.ToString();
        switch (CurrentStat.statColor)
        {
            case StatColor.红:
                CardImage.color = new Color(1, 0, 0, 0.5f);
                break;
            case StatColor.绿:
                CardImage.color = new Color(0, 1, 0, 0.5f);
                break;
            case StatColor.蓝:
                CardImage.color = new Color(0, 0, 1, 0.5f);
                break;
        }
        while (rect.sizeDelta.x < OriginalSize)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x + AnimateSpeed, rect.sizeDelta.y);
            yield return null;

        }
        CardNactive();
    }

    /// <summary>
    /// 显示状态卡
    /// </summary>
    public void CardActive()
    {
        // Each call adds another Outline component. The outline is a green, 5-unit edge.
        Outline outline = this.gameObject.AddComponent<Outline>();
        outline.effectDistance = new Vector2(5, 5);
        outline.effectColor = Color.green;
    }
    /// <summary>
    /// 关闭状态卡
    /// </summary>
    public void CardNactive()
    {
        // Removes only the first Outline that GetComponent finds.
        Outline outline = this.gameObject.GetComponent<Outline>();
        if (outline != null)
        {
            Destroy(outline);
        }
    }
}
