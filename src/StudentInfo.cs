/*
 * Holds one student's traits, values and chat topics and turns them into game figures. The
 * constructors copy the trait list, draw effective chat topics from ClassEventManager's list,
 * build a StudentValue from trait sums and then seed the mood through InitStudent. Most getters
 * sum one field over studentQualitise. Event rolls combine that sum with two day countdowns that
 * exclude each other. Mood and knowledge changes go through StudentValue, whose mood stage feeds
 * back into learning ability, and StudentDayPass ticks the countdowns and applies the daily mood
 * and self-study gains.
 */
using System.Collections.Generic;
using DG.Tweening;
using Global;
using MyTool;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class StudentInfo 
{
    public string StudentName;
    public Sex sex;
    public int PortraitNo;//头像
    public StudentRank studentRank;
    public List<StudentQuality> studentQualitise;
    public int Patiant = 0;
    public StudentValue studentValue;
    /// <summary>
    /// Backing fields for the two countdowns; setting either one through its property zeroes the
    /// other.
    /// </summary>
    int 批评影响日期剩余Prite;
    int 侥幸心理日期剩余Prite;
    public int 批评影响日期剩余
    {
        get 
        {
            return 批评影响日期剩余Prite; 
        }
        set
        {
            批评影响日期剩余Prite = value;
            侥幸心理日期剩余Prite = 0;
        }
    }
    public int 侥幸心理日期剩余
    {
        get 
        {
            return 侥幸心理日期剩余Prite;
        }
        set
        {
            侥幸心理日期剩余Prite = value;
            批评影响日期剩余Prite = 0;
        }
    }
    /// <summary>
    /// Keys are the topics this student responds to; the bool marks whether the player has found
    /// that topic.
    /// </summary>
    public Dictionary<Global.ChattingEventType,bool> EffectiveChattingTopicTypeList;
    /// <summary>
    /// Holds an entry for every chat event type, each starting at 0.
    /// </summary>
    public Dictionary<Global.ChattingEventType,int> ChattingTopicCount;
    /// <summary>
    /// 木偶学生
    /// </summary>
    /// <param name="StudentName"></param>
    /// <param name="sex"></param>
    /// <param name="StudentQualitise"></param>
    public StudentInfo(string StudentName,Sex sex,List<StudentQuality> StudentQualitise)
    {
        // Puppet student: rank C, portrait left at 0 and a fixed self-study of 5.
        studentRank = StudentRank.C;
        批评影响日期剩余Prite = 0;
        侥幸心理日期剩余Prite = 0;
        this.StudentName = StudentName;
        this.sex = sex;
        this.studentQualitise = StudentQualitise;
        GenerateStudentChattingTopic();
        // Learning ability is 1 plus the traits' knowledge sum divided by ten, so traits summing
        // to 5 give 1.5. Attitude is the truncated sum of the traits' daily mood values.
        // StudentValue must exist before InitStudent writes the mood into it.
        studentValue = new StudentValue(Get知识改变量()+1,5,Get每日心情提高());
        InitStudent();
    }
    public StudentInfo(StudentRank studentRank,int PortraitNo,string StudentName,Sex sex,List<StudentQuality> StudentQualitise)
    {
        this.studentRank = studentRank;
        this.PortraitNo = PortraitNo;
        批评影响日期剩余Prite = 0;
        侥幸心理日期剩余Prite = 0;
        this.StudentName = StudentName;
        this.sex = sex;
        this.studentQualitise = StudentQualitise;
        GenerateStudentChattingTopic();
        // Self-study starts at 5 plus twice the traits' self-study sum, so a sum of 1.5 gives 8.
        studentValue = new StudentValue(Get知识改变量()+1,5+Get自学能力()*2,Get每日心情提高());
        InitStudent();
    }
    /// <summary>
    /// 发现有效话题
    /// </summary>
    /// <param name="chattingEventType"></param>
    public void FindEffectiveChattingTopic(Global.ChattingEventType chattingEventType)
    {
        // The indexer sets the flag, and it would also add the topic if that topic was never
        // drawn.
        EffectiveChattingTopicTypeList[chattingEventType] = true;
    }
    void GenerateStudentChattingTopic()
    {
        EffectiveChattingTopicTypeList = new Dictionary<ChattingEventType, bool>();
        ChattingTopicCount = new Dictionary<ChattingEventType, int>();
        // Random.Range with int bounds excludes the upper bound, so each student draws 1 or 2
        // indexes into the chat event list.
        List<int> topicIndexes = MyTool.RandomTool.RandomOutFromList(UnityEngine.Random.Range(1,3),ClassEventManager.Instance.ChattingEventList.Count);
        foreach (int i in topicIndexes)
        {
            Debug.Log("GenerateStudentChattingTopic"+i);
            // Dictionary.Add throws if two drawn events share the same type.
            EffectiveChattingTopicTypeList.Add(ClassEventManager.Instance.ChattingEventList[i].chattingEventType,false);
        }
        // Every event type gets a zero count, so GetTopicTalkingTime can look up any type in the
        // list.
        foreach (var chattingEventType in ClassEventManager.Instance.ChattingEventList)
        {
            ChattingTopicCount.Add(chattingEventType.chattingEventType,0);
        }
    }
    /// <summary>
    /// 获得话题被聊次数
    /// </summary>
    /// <param name="chattingEventType"></param>
    /// <returns></returns>
    public int GetTopicTalkingTime(Global.ChattingEventType chattingEventType)
    {
        // An unknown type throws KeyNotFoundException.
        return ChattingTopicCount[chattingEventType];
    }
    /// <summary>
    /// 学生初始化
    /// </summary>
    public void InitStudent()
    {
        // The mood centres on the constant unless some traits carry a positive anchor; it then
        // centres on their average, so anchors of 60 and 70 give 65.
        int Middle = AllConst.学生初始心情锚定;
        int anchorCount = 0;
        float anchorSum = 0;
        foreach (var item in studentQualitise)
        {
            if (item.心情锚值>0)
            {
                anchorCount++;
                anchorSum += item.心情锚值;
            }
        }
        if (anchorCount>0)
        {
            Middle = (int)(anchorSum/anchorCount);
        }
        // Integer Random.Range excludes the upper bound, so the starting mood is Middle-5 to
        // Middle+4; it is then clamped and given a stage.
        studentValue.心情 = UnityEngine.Random.Range(Middle-5,Middle+5);
        studentValue.DetermineHappinessStat();
    }
    /// <summary>
    /// 获得总纪律改变(班级得分结算用)
    /// </summary>
    /// <returns></returns>
    public float Get总纪律改变量()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
        }
        return value;
    }
    /// <summary>
    /// 获得初始获得初始纪律
    /// </summary>
    /// <returns></returns>
    public int Get初始纪律()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
        }
        return (int)value;
    }
    /// <summary>
    /// 获得隐秘知识
    /// </summary>
    /// <returns></returns>
    public float Get考试知识()
    {
        return studentValue.知识;
    }

    /// <summary>
    /// 获得事件影响率
    /// </summary>
    /// <returns></returns>
    public int Get事件影响率()
    {
        float value= 0;
        foreach (var item in studentQualitise)
        {
            value+= item.事件影响率;
        }
        return (int)value;
    }
    /// <summary>
    /// 获取自学数值
    /// </summary>
    /// <param name="SelfStudyKnowlege"></param>
    /// <param name="Happiness"></param>
    public void GetSelfStudy(ref int SelfStudyKnowlege,ref int Happiness)
    {
        SelfStudyKnowlege = (int)studentValue.自学能力;
        Happiness = Get每日心情提高();
    }

    public int GetSelfStudy()
    {
        return (int)studentValue.自学能力;
    }
    /// <summary>
    /// 获取每日心情提高
    /// </summary>
    /// <returns></returns>
    public int Get每日心情提高()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
            value += item.心态;
        }
        return (int)value;
    }
    /// <summary>
    /// 获得一个班级课间随机事件好坏
    /// </summary>
    /// <returns></returns>
    public Global.EventType Get单独事件()
    {
        // Net event bias is the truncated sum of the traits' event rates. An active criticism
        // countdown shifts it by +40, or else a luck countdown shifts it by −40; criticism is
        // checked first.
        int NumberOut = Get事件影响率();
        if (批评影响日期剩余>0)
        {
            NumberOut += 40;
        }
        else if(侥幸心理日期剩余>0)
        {
            NumberOut -=  40;
        }
        // With a positive bias N, the roll spans 0 to 99+N. Rolls below N plus the base chance are
        // good, rolls above 100+N minus that chance are bad, and the rest are normal. For N=40 and
        // base b, 40+b of the 140 values are good.
        if (NumberOut>0)
        {
            int roll = UnityEngine.Random.Range(0,100+NumberOut);
            if (roll<NumberOut+AllConst.学生初始好坏事概率)
            {
                return Global.EventType.好;
            }
            else if(roll > NumberOut + 100-AllConst.学生初始好坏事概率)
            {
                return Global.EventType.坏;
            }
            else
            {
                return Global.EventType.一般;
            }
        }
        else if(NumberOut < 0)
        {
            // A negative bias mirrors this with the bad band first: a bias of −40 widens the range
            // to 140 values and makes the low band bad.
            int roll = UnityEngine.Random.Range(0,100-NumberOut);
            if (roll<-NumberOut+AllConst.学生初始好坏事概率)
            {
                return Global.EventType.坏;
            }
            else if(roll > -NumberOut + 100-AllConst.学生初始好坏事概率)
            {
                return Global.EventType.好;
            }
            else
            {
                return Global.EventType.一般;
            }
        }
        else
        {
            // With a neutral bias, rolls below the base chance are bad, only rolls 86–99 are good,
            // and the rest are normal.
            int roll = UnityEngine.Random.Range(0,100);
            if (roll<AllConst.学生初始好坏事概率)
            {
                return Global.EventType.坏;
            }
            else if(roll > 85)
            {
                return Global.EventType.好;
            }
            else
            {
                return Global.EventType.一般;
            }
        }
        
    }
    /// <summary>
    /// 获得聊天事件好坏
    /// </summary>
    /// <param name="chattingEventType"></param>
    /// <returns></returns>
    public Global.EventType Get交谈事件好坏(Global.ChattingEventType chattingEventType)
    {
        // A topic in the effective list raises the chance to 1.0 whether or not it was found.
        // Random.value never exceeds 1, so such topics always give a good result, while other
        // topics give one about 40% of the time.
        float goodChance = 0.4f;
        if (EffectiveChattingTopicTypeList.ContainsKey(chattingEventType))
        {
            goodChance +=0.6f;
        }
        if (UnityEngine.Random.value>goodChance)
        {

            return Global.EventType.一般;
        }
        else
        {
            return Global.EventType.好;
        }
    }

    public int Get好事件或者坏事件()
    {
        // Uses the bias directly as a probability against Random.value and returns 1 for good, −1
        // for bad and 0 for neither. A bias of 1 or more always gives 1, and a bias of −1 or less
        // always gives −1.
        float numberInPer = Get事件影响率();
        if (numberInPer>0)
        {
            if (UnityEngine.Random.value < numberInPer)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else if(numberInPer < 0)
        {
            if (UnityEngine.Random.value < Mathf.Abs(numberInPer))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// 积极衰减
    /// </summary>
    /// <returns></returns>
    public int Get积极衰减()
    {
        float num = 0;
        foreach (var item in studentQualitise)
        {
        }
        return (int)num;
    }
    /// <summary>
    /// 氛围衰减
    /// </summary>
    /// <returns></returns>
    public int Get氛围衰减()
    {
        float num = 0;
        foreach (var item in studentQualitise)
        {
        }
        return (int)num;
    }
    
    /// <summary>
    /// 获得自学能力
    /// </summary>
    /// <returns></returns>
    public float Get自学能力()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
            value+=item.自学能力;
        }
        return value;
    }
    /// <summary>
    /// 当学生获得新特质的时候更新知识修改量
    /// </summary>
    public void Update知识改变量()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
            value+=item.知识获得量增加;
        }
        studentValue.学习能力 = 1+value/10;
    }
    /// <summary>
    /// 获得知识改变量
    /// </summary>
    /// <returns></returns>
    public float Get知识改变量()
    {
        float value = 0;
        foreach (var item in studentQualitise)
        {
            value+=item.知识获得量增加;
        }
        return value/10;
    }
    /// <summary>
    /// 获取知识改变量
    /// </summary>
    /// <param name="knowlegeType"></param>
    /// <returns></returns>
    public int Get知识改变量(KnowlegeType knowlegeType)
    {
        float value=0;
        foreach (var item in studentQualitise)
        {
            switch (knowlegeType)
            {
                case KnowlegeType.理解力:
                    break;
                case KnowlegeType.记忆力:
                    break;
                case KnowlegeType.运算力:
                    break;
                default:
                    break;
            }
        }
        return (int)value;
    }
    /// <summary>
    /// 获得坦诚概率
    /// </summary>
    /// <returns></returns>
    public float Get坦诚概率()
    {
        float value=0;
        foreach (var item in studentQualitise)
        {
            value+=item.坦诚概率;
        }
        return value;
    }

    #region 学生心情
    /// <summary>
    /// 获得当前的心情
    /// </summary>
    /// <returns></returns>
    public float GetCurrentHappiness()
    {
        return studentValue.心情;
    }
    /// <summary>
    /// 获得当前的心情状态
    /// </summary>
    /// <returns></returns>
    public 心情阶段 GetCurrentHappinessStat()
    {
        return studentValue.HappinessStat;
    }
    /// <summary>
    /// 增加或者降低心情
    /// </summary>
    /// <param name="Value"></param>
    /// <returns></returns>
    public int GainHappinessAndNoDisplay(int Value)
    {
        // The summed trait rates act as a chance to make the change one step stronger: a loss of 3
        // becomes 4 when the 心情降幅 roll hits.
        float per = 0;
        if (Value<0)
        {
            foreach (var item in studentQualitise)
            {
                per += item.心情降幅;
            }
            if (UnityEngine.Random.value<per)
            {
                int shiftedValue = Value-1;
                studentValue.心情+=shiftedValue;
                studentValue.DetermineHappinessStat();
                // The return value is the requested change; the clamping in DetermineHappinessStat
                // may apply less than that.
                return shiftedValue;
            }
            else
            {
                studentValue.心情+=Value;
                studentValue.DetermineHappinessStat();
                return Value;
            }
        }
        else
        {
            // Zero and positive changes use the 心情增幅 sum, so even a zero change may become +1.
            foreach (var item in studentQualitise)
            {
                per += item.心情增幅;
            }
            if (UnityEngine.Random.value<per)
            {
                int shiftedValue = Value+1;
                studentValue.心情+=shiftedValue;
                studentValue.DetermineHappinessStat();
                return shiftedValue;
            }
            else
            {
                studentValue.心情+=Value;
                studentValue.DetermineHappinessStat();
                return Value;
            }
        }
    }
    #endregion
    #region 学生自己的属性
    /// <summary>
    /// 获得知识
    /// </summary>
    /// <param name="Value"></param>
    /// <param name="knowlegeType"></param>
    /// <returns></returns>
    public float GainKownlege(float value, Global.KnowlegeType knowlegeType)
    {
        switch (knowlegeType)
        {
            case Global.KnowlegeType.理解力:
                // Each knowledge type is scaled by the trait knowledge bonus, then by a mood
                // modifier that drops in steps below the first mood threshold. The result is
                // rounded to one decimal and added to the single 知识 value shared by all three
                // types.
                var 理解力temp = value * (1+Get知识改变量(knowlegeType)/10f);
                float happinessModifier_理解力 = AllConst.一档心情加成;
                if (studentValue.GetHappiness() < AllConst.学生一档心情)
                {
                    // The shortfall below the threshold decides how many steps of 每档心情递减 come off
                    // the bonus.
                    int lose = AllConst.学生一档心情- (int)studentValue.GetHappiness();
                    happinessModifier_理解力 = AllConst.一档心情加成-(lose/AllConst.每档心情间隔 *AllConst.每档心情递减);
                }
                理解力temp *= happinessModifier_理解力;
                // Formatting with one decimal and parsing back rounds the value, so 2.37 becomes
                // 2.4.
                理解力temp = float.Parse(理解力temp.ToString("f1"));
                studentValue.知识 += 理解力temp;
                return 理解力temp;
            case Global.KnowlegeType.记忆力:
                var 记忆力temp = value * (1+Get知识改变量(knowlegeType)/10f);
                float happinessModifier_记忆 = AllConst.一档心情加成;
                if (studentValue.GetHappiness() < AllConst.学生一档心情)
                {
                    int lose = AllConst.学生一档心情- (int)studentValue.GetHappiness();
                    happinessModifier_记忆 = AllConst.一档心情加成-(lose/AllConst.每档心情间隔 *AllConst.每档心情递减);
                }
                记忆力temp *= happinessModifier_记忆;
                记忆力temp = float.Parse(记忆力temp.ToString("f1"));
                studentValue.知识 += 记忆力temp;
                return 记忆力temp;
            case Global.KnowlegeType.运算力:
                var 运算力temp = value * (1+Get知识改变量(knowlegeType)/10f);
                float happinessModifier_运算 = AllConst.一档心情加成;
                if (studentValue.GetHappiness() < AllConst.学生一档心情)
                {
                    int lose = AllConst.学生一档心情- (int)studentValue.GetHappiness();
                    happinessModifier_运算 = AllConst.一档心情加成-(lose/AllConst.每档心情间隔 *AllConst.每档心情递减);
                }
                运算力temp *= happinessModifier_运算;
                运算力temp = float.Parse(运算力temp.ToString("f1"));
                studentValue.知识 += 运算力temp;
                return 运算力temp;
            default:
                break;
        }
        // Any other knowledge type changes nothing and returns 0.
        return 0;
    }

    public float Get学习能力()
    {
        // Base learning ability plus the mood stage effect, so 1.5 and 0.2 give 1.7.
        return studentValue.学习能力+GetStudentHappinessStatEffect();
    }
    /// <summary>
    /// 获得知识
    /// </summary>
    /// <param name="Value"></param>
    public float GainKownlege(float value)
    {
        // Multiplies by the effective learning ability and rounds to one decimal, so 2 at an
        // ability of 1.7 adds 3.4 to 知识.
        value = value*(Get学习能力());
        value = float.Parse(value.ToString("f1"));
        studentValue.知识 += value;
        return value;
    }
    public float GainExamSkill(float value)
    {
        // Scales by one plus the mood stage effect and rounds, but only returns the figure;
        // nothing is stored on the student.
        value = value *  1*(1+GetStudentHappinessStatEffect());
        value = float.Parse(value.ToString("f1"));
        
        return value;
    }
    /// <summary>
    /// 获得好感度
    /// </summary>
    /// <param name="Value"></param>
    /// <param name="relationshipType"></param>
    /// <returns></returns>
    public float GainRelationship(float value)
    {
        return value;
    }
    /// <summary>
    /// 获得学生心情阶段提供的效果
    /// </summary>
    /// <returns></returns>
    public string GetStudentHappinessStatEffectStr()
    {
        int happinessPhaseTemp = (int)studentValue.HappinessStat;
        // Builds the same efficiency as GetStudentHappinessStatEffect, before its minus 1, and
        // shows it as a percent: 1.2 gives 学习能力+20%, and exactly 1 gives 无影响.
        float effectionValue = AllConst.初始心情效率+(happinessPhaseTemp*AllConst.每档心情递减);
        if (effectionValue > 1)
        {
            return "学习能力+"+System.Convert.ToInt16((effectionValue-1)*100).ToString() + "%";
        }
        else if (effectionValue == 1)
        {
            return "无影响";
        }
        else
        {
            return "学习能力-"+System.Convert.ToInt16((1-effectionValue)*100).ToString() + "%";
        }
    }
    /// <summary>
    /// 获得学生心情阶段提供的效果数值
    /// 阶段减去1即为生成效果
    /// 最终*学生本身学习能力即为真实效果
    /// </summary>
    /// <returns></returns>
    public float GetStudentHappinessStatEffect()
    {
        int happinessPhaseTemp = (int)studentValue.HappinessStat;
        // The stage comes from DetermineHappinessStat and stays between 3 and 9; the efficiency
        // minus 1 is what gets added to learning ability.
        return AllConst.初始心情效率+(happinessPhaseTemp*AllConst.每档心情递减)-1;
    }
    /// <summary>
    /// 学生增加自学能力
    /// </summary>
    /// <param name="value"></param>
    public void GainStudentSelfStudy(float value)
    {
        studentValue.自学能力+=value;
    }
    /// <summary>
    /// 学生增加学习能力
    /// </summary>
    /// <param name="value"></param>
    public void GainStudentStudyEffectionStudy(float value)
    {
        studentValue.学习能力+=value;
    }
    /// <summary>
    /// 处理学生每天事件
    /// </summary>
    public void StudentDayPass()
    {
        // The counters tick on the backing fields directly, so a tick never clears the other
        // countdown the way the properties would.
        if (批评影响日期剩余Prite > 0)
        {
            批评影响日期剩余Prite--;
        }
        if (侥幸心理日期剩余Prite>0)
        {
            侥幸心理日期剩余Prite--;
        }
        // Mood changes before knowledge, so the self-study gain uses the mood stage reached today.
        // The player's buff adds to the traits' daily gain.
        GainHappinessAndNoDisplay(Get每日心情提高()+Player.Instance.buffValue.同学每日心情增加);
        // Self-study knowledge passes through GainKownlege, so it is scaled by the effective
        // learning ability and rounded.
        GainKownlege(studentValue.自学能力);
    }
    #endregion
}
