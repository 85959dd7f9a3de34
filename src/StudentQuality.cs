/*
 * Serializable trait whose numeric fields StudentInfo sums over a student's trait list; the sign
 * of Level marks the trait as good or bad.
 */
using UnityEngine;
[System.Serializable]
public class StudentQuality
{
    public string QualityName;
    public StudentQualityType qualityType;
    public float 知识获得量增加;
    public float 坦诚概率;
    public float Level;
    public float 心情锚值;
    public float 心情增幅;
    public float 心情降幅;
    public float 自学能力;
    public float 心态;
    public float 事件影响率;
    public string QualityDescript;
    public StudentQuality(string qualityName,StudentQualityType studentQualityType,float 文科,float Level,float 坦诚概率,float 心情锚值,float 心情增幅,float 心情降幅,float 事件影响率,float 每日心情增加,float 自学能力,string QualityDescript)
    {
        this.QualityName = qualityName;
        this.qualityType = studentQualityType;
        // The 文科 argument fills 知识获得量增加, and the 每日心情增加 argument below fills 心态.
        this.知识获得量增加 = 文科;
        this.Level = Level;
        this.坦诚概率 = 坦诚概率;
        this.心情锚值 = 心情锚值;
        this.心情增幅 = 心情增幅;
        this.心情降幅 = 心情降幅;
        this.事件影响率 = 事件影响率;
        this.心态 = 每日心情增加;
        this.自学能力 = 自学能力;
        this.QualityDescript = QualityDescript;
    }
    public StudentQualityLevel GetQualityLevel
    {
        get
        {
            // A negative Level is bad; zero or above counts as good.
            if (Level<0)
            {
                return StudentQualityLevel.BadQuality;
            }
            else
            {
                return StudentQualityLevel.GoodQuality;
            }
        }
    }
}
