/*
 * Holds one student's current state card and decides when and how it changes. A
 * StatCardCoefficent, rebuilt from StudentInfo by ChangeCardCoefficent, carries the patience
 * counter and the weight constants that every draw reads. The patience paths (PatianceChange,
 * ChangeCardStat) count patience down, and when it runs out they refill it and roll CheckTemdency
 * to move CurrentStat one StatType step through the cards in CardSystem.Instantce.StatList. Other
 * paths set the card from the class atmosphere plus 一般状态常数, from the constant alone, from a fixed
 * StatName, or from the 绿Stat and 蓝Stat pools. IsChangeCurrentStat and IsBecomeBetter record the
 * latest change for StudentWrodSystem, so they must be read after the change call.
 * ChangeCardCoefficent must run before anything that reads cardCoefficent, because that field
 * starts null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 这个人管发卡，管概率调整，管状态变化
/// </summary>
public class StudentStatCommander
{
    /// <summary>
    /// The student's card, always taken from a CardSystem list. It stays null until a start method
    /// or a change method assigns it, and GetCurrentStatLevel and the step methods read it without
    /// a null check.
    /// </summary>
    public StudentStat CurrentStat;
    /// <summary>
    /// Set by PatianceChange and the atmosphere methods only. StudentWrodSystem reads it to decide
    /// whether this seat speaks. ChangeCardStat, ChangeCardStatToBetter and ChangeStudentStat leave
    /// it as it was.
    /// </summary>
    public bool IsChangeCurrentStat = false;
    /// <summary>
    /// Written only by PatianceChange. StudentWrodSystem uses it to choose LevelUp lines (true) or
    /// LevelDowm lines (false).
    /// </summary>
    public bool IsBecomeBetter = false;
    /// <summary>
    /// The atmosphere value seen at the last atmosphere-driven draw. A new draw happens only when
    /// the current atmosphere differs from this value.
    /// </summary>
    ClassAtmosphereStat LastRecord = new ClassAtmosphereStat();
    /// <summary>
    /// Incremented by the two atmosphere methods on every call. StudentWrodSystem resets it to 0
    /// when this seat speaks.
    /// </summary>
    public int TurnCount = 5;
    /// <summary>
    /// Stays null until ChangeCardCoefficent creates it.
    /// </summary>
    public StatCardCoefficent cardCoefficent;

    /// <summary>
    /// The first test wins. Levels at or above 积极 give "积极", 一般 gives "一般", and anything
    /// lower gives "消极".
    /// </summary>
    public string GetCurrentStatLevel()
    {
        if (CurrentStat.statType >= StatType.积极)
        {
            return "积极";
        }
        else if (CurrentStat.statType >= StatType.一般)
        {
            return "一般";
        }
        else
        {
            return "消极";
        }
    }
    #region 学生状态卡以及忍耐度系统
    /// <summary>
    /// 新思路，改变学生状态卡表
    /// </summary>
    public void ChangeCardCoefficent(StudentInfo studentInfo)
    {

        // A fresh instance on every call, so any earlier patience count or forced-state settings
        // are dropped.
        cardCoefficent = new StatCardCoefficent();
        cardCoefficent.Patiant = studentInfo.Patiant;
        // PatienceRecover runs after Patiant is copied. Swapping these two lines would run it
        // before the student's value is in place.
        cardCoefficent.PatienceRecover();
        float 积极常数 = 0;
        float 一般常数 = 0;
        float 消极常数 = 0;
        foreach (var item in studentInfo.studentQualitise)
        {
        }
        // ChangeCoefficent is applied only when 积极常数 is not negative.
        if (积极常数 >= 0)
            cardCoefficent.ChangeCoefficent(积极常数, 一般常数, 消极常数);

    }
    /// <summary>
    /// Splits the text on the full-width '；' into entries, then splits each entry on the full-width
    /// '：' into a key and a value. For example, "相对变好点数：2" calls Set状态常数相对改变(true, 2). Enum.Parse
    /// and int.Parse throw on values they cannot read. A known key with no '：' throws when index 1
    /// is read.
    /// </summary>
    private void DoEffect(string EffectText)
    {
        string[] EffectTyoes = EffectText.Split('；');
        foreach (string EffectType in EffectTyoes)
        {
            string[] SingleEffectText = EffectType.Split('：');
            // Keys that match no case are skipped without any effect.
            switch (SingleEffectText[0])
            {
                case "状态卡始终强制":
                    cardCoefficent.Set永久强制状态((StatColor)System.Enum.Parse(typeof(StatColor), SingleEffectText[1]));
                    break;
                case "状态卡初始强制":
                    cardCoefficent.Set初始强制状态数((StatColor)System.Enum.Parse(typeof(StatColor), SingleEffectText[1]));
                    break;
                case "相对变好点数":
                    cardCoefficent.Set状态常数相对改变(true, int.Parse(SingleEffectText[1]));
                    break;
                case "相对变差点数":
                    cardCoefficent.Set状态常数相对改变(false, int.Parse(SingleEffectText[1]));
                    break;
            }

        }

    }

    /// <summary>
    /// 据情况改变学生状态卡
    /// </summary>
    public bool PatianceChange(int ChangeValue)//同学开始新的小问题
    {
        // Example: NowPatience 2 with ChangeValue -2 gives 0, which is below 1, so a roll happens.
        // ChangeValue -1 gives 1, which returns false with no roll.
        cardCoefficent.NowPatience += ChangeValue;
        // Cleared first so that a call that triggers nothing reports no change.
        IsChangeCurrentStat = false;
        if (cardCoefficent.NowPatience < 1)//换状态
        {
            // Refilled before the roll, so the next countdown starts from a refilled counter
            // whatever the outcome.
            cardCoefficent.PatienceRecover();
            switch (CheckTemdency())
            {

                case Temdency.不变:
                    IsChangeCurrentStat = false;
                    return false;
                case Temdency.变坏:
                    IsChangeCurrentStat = true;
                    IsBecomeBetter = false;
                    List<StudentStat> worseStats = new List<StudentStat>();
                    // Worsening looks for cards one enum step up. If no card has that level,
                    // CurrentStat is kept, but the method still reports a change.
                    int worseType = (int)CurrentStat.statType + 1;

                    foreach (var item in CardSystem.Instantce.StatList)
                    {
                        if (item.statType == (StatType)worseType)
                        {
                            worseStats.Add(item);
                        }
                    }
                    if (worseStats.Count > 0)
                    {
                        CurrentStat = worseStats[Random.Range(0, worseStats.Count)];
                    }

                    return true;
                 
                case Temdency.变好:
                    IsChangeCurrentStat = true;
                    IsBecomeBetter = true;
                    List<StudentStat> betterStats = new List<StudentStat>();
                    // Improving mirrors worsening one enum step down. For example, statType 1
                    // searches for cards of level 0. If none exist, the card is kept but true is
                    // still returned.
                    int betterType = (int)CurrentStat.statType - 1;

                    foreach (var item in CardSystem.Instantce.StatList)
                    {
                        if (item.statType == (StatType)betterType)
                        {
                            betterStats.Add(item);
                        }
                    }
                    if (betterStats.Count > 0)
                    {
                        CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
                    }


                    return true;
                // Only reached if CheckTemdency returns a value outside the three cases handled
                // above.
                default:
                    IsChangeCurrentStat = false;
                    return false;
                  
            }


        }
        else
            return false;
    }

    /// <summary>
    /// 这个方法用来讲学生状态变为折正相关
    /// </summary>
    public bool NewStudentStatChange()
    {
        TurnCount++;
        // Redraws only when the atmosphere moved since the last recorded draw. Otherwise the call
        // reports no change.
        if (LastRecord != ClassAtmosphere.CurrentAtmosphere)
        {
            IsChangeCurrentStat = true;
            // Example: atmosphere 1 plus 一般状态常数 -2 gives -1, which lies inside the clamp range of
            // -3 to 2. If no card has that level, the index into the empty list throws.
            int AtmosphereInt = (int)ClassAtmosphere.CurrentAtmosphere + (int)cardCoefficent.一般状态常数;
            AtmosphereInt = Mathf.Clamp(AtmosphereInt, -3, 2);
            List<StudentStat> TemStat = new List<StudentStat>();
            foreach (var item in CardSystem.Instantce.StatList)
            {
                if (item.statType == (StatType)AtmosphereInt)
                {
                    TemStat.Add(item);
                }
            }
            CurrentStat = TemStat[Random.Range(0, TemStat.Count)];
            // Recorded only after a successful draw, so a second call with the same atmosphere
            // returns false.
            LastRecord = ClassAtmosphere.CurrentAtmosphere;
            return true;
        }
        else
        {
            IsChangeCurrentStat = false;
            return false;
        }

    }

    /// <summary>
    /// 这个方法用来讲学生状态变为折正相关
    /// </summary>
    public bool NewNewStudentStatChange()
    {
        // Runs exactly the same steps as NewStudentStatChange, including the throw when no card
        // has the clamped level.
        TurnCount++;
        if (LastRecord != ClassAtmosphere.CurrentAtmosphere)
        {
            IsChangeCurrentStat = true;
            int AtmosphereInt = (int)ClassAtmosphere.CurrentAtmosphere + (int)cardCoefficent.一般状态常数;
            AtmosphereInt = Mathf.Clamp(AtmosphereInt, -3, 2);
            List<StudentStat> TemStat = new List<StudentStat>();
            foreach (var item in CardSystem.Instantce.StatList)
            {
                if (item.statType == (StatType)AtmosphereInt)
                {
                    TemStat.Add(item);
                }
            }
            CurrentStat = TemStat[Random.Range(0, TemStat.Count)];
            LastRecord = ClassAtmosphere.CurrentAtmosphere;
            return true;
        }
        else
        {
            IsChangeCurrentStat = false;
            return false;
        }

    }

    /// <summary>
    /// 学生状态卡回复默认值并给第一次抽取状态卡
    /// </summary>
    public void ClassBeggin()
    {
        // Draw odds come from the constants. For example, 积极 3 and 一般 5 give drawRange 8. Rolls
        // 0–4 are below 5 and pick from 绿Stat, and rolls 5–7 pick from 蓝Stat, so green comes up 5
        // times in 8.
        cardCoefficent.PatienceRecover();
        int drawRange = (int)cardCoefficent.积极状态常数 + (int)cardCoefficent.一般状态常数;
        
            if (Random.Range(0, drawRange) < cardCoefficent.一般状态常数) //抽出卡牌的状态与基础状态一样，进入下一轮忍耐度检测
            {
                // Draws from the 绿Stat and 蓝Stat pools rather than StatList. An empty pool gives
                // index 0 on an empty list, which throws.
                CurrentStat = CardSystem.Instantce.绿Stat[Random.Range(0, CardSystem.Instantce.绿Stat.Count)];
            }
            else //抽出卡牌的状态与基础状态不一样
            {
                CurrentStat = CardSystem.Instantce.蓝Stat[Random.Range(0, CardSystem.Instantce.蓝Stat.Count)];
            }
        
        
    }

    /// <summary>
    /// Ignores the atmosphere. For example, a constant of 5 clamps to 2, and a constant of -7
    /// clamps to -3.
    /// </summary>
    public void NewClassBeggin()
    {

        // Only the constant picks the level here, clamped to -3 to 2. An empty matching list
        // throws.
        int AtmosphereInt = (int)cardCoefficent.一般状态常数;
        AtmosphereInt = Mathf.Clamp(AtmosphereInt, -3, 2);
        List<StudentStat> TemStat = new List<StudentStat>();
        foreach (var item in CardSystem.Instantce.StatList)
        {
            if (item.statType == (StatType)AtmosphereInt)
            {
                TemStat.Add(item);
            }
        }
        CurrentStat = TemStat[Random.Range(0, TemStat.Count)];


    }
    /// <summary>
    /// 用来给开场白发状态卡
    /// </summary>
    public void NewNewssBeggin()
    {
        // Takes the first card named 听课 and stops. If there is none, CurrentStat stays as it was.
        foreach (var item in CardSystem.Instantce.StatList)
        {
            if(item.StatName == StatName.听课)
            {
                CurrentStat = item;
                break;
            }
        }
    }

    /// <summary>
    /// 检查学生忍耐度状态
    /// </summary>
    public Temdency CheckTemdency()
    {
        // Example: 积极 2, 一般 5 and 消极 3 sum to 10. Rolls 0–4 give 不变, 5–6 give 变好, and 7–9 give 变坏.
        // If the sum is 0, Unity's Random.Range returns 0, both tests fail, and the result is 变坏.
        int PatientRate = (int)cardCoefficent.积极状态常数 + (int)cardCoefficent.一般状态常数 + (int)cardCoefficent.消极状态常数;
        int RandomInt = Random.Range(0, PatientRate);
        if (RandomInt < cardCoefficent.一般状态常数)
        {
            return Temdency.不变;
            
        }
        else if (RandomInt < cardCoefficent.一般状态常数 + cardCoefficent.积极状态常数)
        {
            return Temdency.变好;
        }
        else
        {
            return Temdency.变坏;
        }

    }

    /// <summary>
    /// 改变CardSystem内的学生状态
    /// </summary>
    public void ChangeCardStat()
    {
        // Unlike PatianceChange, this triggers at 1 or below and takes no delta. Above 1 it calls
        // LosePatience. It never sets IsChangeCurrentStat or IsBecomeBetter.
        if (cardCoefficent.NowPatience <= 1)
        {
            cardCoefficent.PatienceRecover();
            switch (CheckTemdency())
            {

                case Temdency.不变:
                   
                    break;
                case Temdency.变坏:
                    
                    int worseType = (int)CurrentStat.statType + 1;
                    List<StudentStat> worseStats = new List<StudentStat>();
                    foreach (var item in CardSystem.Instantce.StatList)
                    {
                        if (item.statType == (StatType)worseType)
                        {
                            worseStats.Add(item);
                        }
                    }
                    if (worseStats.Count>0)
                    {
                        CurrentStat = worseStats[Random.Range(0, worseStats.Count)];
                    }

                    
                    break;
                case Temdency.变好:
                    
                    int betterType = (int)CurrentStat.statType - 1;
                    List<StudentStat> betterStats = new List<StudentStat>();
                    foreach (var item in CardSystem.Instantce.StatList)
                    {
                        if (item.statType == (StatType)betterType)
                        {
                            betterStats.Add(item);
                        }
                    }
                    if (betterStats.Count > 0)
                    {
                        CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
                    }

                    break;
              
            }
        }
        else
        {
            cardCoefficent.LosePatience();
        }
    }

    //这个方法用来让发言学生往好的方向走
    public void ChangeCardStatToBetter()
    {
        // Moves one step toward a lower enum value if such a card exists. Patience is refilled
        // whether or not the card changed.
        int betterType = (int)CurrentStat.statType - 1;
        List<StudentStat> betterStats = new List<StudentStat>();
        foreach (var item in CardSystem.Instantce.StatList)
        {
            if (item.statType == (StatType)betterType)
            {
                betterStats.Add(item);
            }
        }
        if (betterStats.Count > 0)
        {
            CurrentStat = betterStats[Random.Range(0, betterStats.Count)];
        }
        cardCoefficent.PatienceRecover();
    }

    //这个方法用来讲发言的学生状态变成指定状态
    public void ChangeStudentStat(StatName StatName)
    {
        // There is no break, so when several cards share the name, the last one in StatList wins.
        // With no match, CurrentStat is unchanged.
        foreach (var item in CardSystem.Instantce.StatList)
        {
            if (item.StatName == StatName)
            {
                CurrentStat = item;
            }
        }
    }
    #endregion
}
