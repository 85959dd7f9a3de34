/*
 * Serializable block of a student's numbers. DetermineHappinessStat clamps the mood and maps it to
 * the stage that StudentInfo reads.
 */
using UnityEngine;
[System.Serializable]
public class StudentValue 
{
    public float 知识;
    public float 学习能力;
    public float 自学能力;
    public int 心态;
    public int 好感度;
    public float 心情;
    public 心情阶段 HappinessStat;
    public StudentValue(float 学习能力, float 自学能力, int 心态)
    {
        知识 = 0;
        this.学习能力 =学习能力;
        // Mood starts at 0, and HappinessStat keeps its default until DetermineHappinessStat runs.
        this.心情 = 0;
        this.自学能力 = 自学能力;
        this.心态 = 心态;
    }
    public void 知识增加(float value)
    {
        知识+=value;
    }
    public string GetKnowlegeDisplay()
    {
        return 知识.ToString("f1");
    }
    /// <summary>
    /// These three getters read the same 知识 value, formatted with one decimal.
    /// </summary>
    public string Get理解力()
    {
        return 知识.ToString("f1");
    }
    public string Get运算力()
    {
        return 知识.ToString("f1");
    }
    public string Get记忆力()
    {
        return 知识.ToString("f1");
    }
    public float GetHappiness()
    {
        return this.心情;
    }
    public int GetRelationship()
    {
        return 0;
    }
    /// <summary>
    /// 根据当前心情值判定阶段效果
    /// </summary>
    public void DetermineHappinessStat()
    {
        心情 = Mathf.Clamp(心情, 0, 100);
        // The stage is the tens digit clamped to 3–9: 47.8 gives 4, 15 gives 3, and 100 gives 9.
        int happinessTemp = (int)心情 / 10;
        happinessTemp = Mathf.Clamp(happinessTemp, 3, 9);
        HappinessStat = (心情阶段)happinessTemp;
    }
}
