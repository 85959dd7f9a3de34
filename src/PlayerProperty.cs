/*
 * Models a levelled player skill. PlayerProperty keeps the current level and experience and finds
 * the matching PlayerPropertyLevelInfo row for the threshold and effect, while BuffValue holds the
 * running bonuses that level-ups add to Player.Instance.buffValue. GainExperiencce adds experience
 * and triggers at most one level-up per call. UpGrade applies the row of the level being left,
 * then advances the level and announces it.
 */
using System.Collections.Generic;
using Excel;
using UnityEngine;
using System.Globalization;

[System.Serializable]
public class PlayerPropertyLevelInfo
{
    /// <summary>
    /// Level number this row describes; GetCurrentLevelInfo matches on it.
    /// </summary>
    public int Level;
    public string EffectDescriptStr;
    public string EffectStr;
    /// <summary>
    /// Experience needed to leave this level; the excess carries over after a level-up.
    /// </summary>
    public int NextLevelExperience;

    public PlayerPropertyLevelInfo(int Level, string EffectDescriptStr, string EffectStr, int NextLevelExperience)
    {
        this.Level = Level;
        this.EffectDescriptStr = EffectDescriptStr;
        this.EffectStr = EffectStr;
        this.NextLevelExperience = NextLevelExperience;
    }
}

[System.Serializable]
public class PlayerProperty
{
    public PlayerPropertyType propertyType;
    public int CurrentLevel;
    public int MaxLevel;
    public int CurrentExperience;

    public List<PlayerPropertyLevelInfo> playerPropertyLevelInfoList;

    public PlayerProperty(PlayerPropertyType propertyType, int MaxLevel, List<PlayerPropertyLevelInfo> playerPropertyLevelInfoList)
    {
        this.propertyType = propertyType;
        this.MaxLevel = MaxLevel;
        this.playerPropertyLevelInfoList = playerPropertyLevelInfoList;
        this.CurrentLevel = 1;
        CurrentExperience = 0;
    }

    public void GainExperiencce(int value)
    {
        CurrentExperience += value;
        // Checked once per call: at level 1 with a threshold of 100, gaining 250 levels once to 2
        // and keeps 150, even if 150 passes level 2's threshold.
        if(CurrentExperience >= GetCurrentLevelInfo().NextLevelExperience)
        {
            UpGrade();
        }
    }

    public PlayerPropertyLevelInfo GetCurrentLevelInfo()
    {
        foreach (var item in this.playerPropertyLevelInfoList)
        {
            if (item.Level == CurrentLevel)
            {
                return item;
            }
        }
        // Falls back to the first row when no row matches; an empty list throws here.
        return playerPropertyLevelInfoList[0];
    }

    private void UpGrade()
    {
        // The cap is fixed at 6, or 5 for 厨, matching PlayerPropertyDisplay. At the cap,
        // experience still accumulates with no level change.
        int levelCap = 6;
        if(this.propertyType == PlayerPropertyType.厨)
        {
            levelCap = 5;
        }

        if(CurrentLevel < levelCap)
        {
            // The row is read before CurrentLevel++, so the threshold and effect come from the
            // level being left, e.g. going from 1 to 2 applies level 1's EffectStr.
            CurrentExperience -= GetCurrentLevelInfo().NextLevelExperience;
            DoUpGradeEffect();
            CurrentLevel++;
            switch (this.propertyType)
            {
                case PlayerPropertyType.农:
                    UIPanelManager.Instantce.ShowGlobalMessage("种植等级已升级，目前为等级" + this.CurrentLevel.ToString());
                    break;
                case PlayerPropertyType.教:
                    UIPanelManager.Instantce.ShowGlobalMessage("教学等级已升级，目前为等级" + this.CurrentLevel.ToString());
                    break;
                case PlayerPropertyType.渔:
                    UIPanelManager.Instantce.ShowGlobalMessage("钓鱼等级已升级，目前为等级" + this.CurrentLevel.ToString());
                    break;
                case PlayerPropertyType.厨:
                    UIPanelManager.Instantce.ShowGlobalMessage("厨艺等级已升级，目前为等级" + this.CurrentLevel.ToString());
                    break;
                default:
                    break;
            }
            
        }
    }

    private void DoUpGradeEffect()
    {
        // EffectStr is "key：value" split on the full-width colon; a value without that colon
        // throws on effect[1] for the keys that read it.
        string[] effect = this.GetCurrentLevelInfo().EffectStr.Split('：');
        switch (effect[0])
        {
            case "上课体力消耗":
                // Invariant culture makes a value like "0.5" parse with a dot, whatever the device
                // locale.
                Player.Instance.buffValue.上课体力消耗减少 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "开启功能":
                Player.Instance.buffValue.开启功能记录.Add(effect[1]);
                break;
            case "教学进度获取":
                Player.Instance.buffValue.教学进度获取 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "教学知识获取":
                Player.Instance.buffValue.教学知识获取 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "最大体力":
                // Raises the maximum that Player's recover methods clamp to.
                Player.Instance.buffValue.最大体力 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "浇水消耗":
                Player.Instance.buffValue.浇水消耗 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "种子获取量":
                Player.Instance.buffValue.种子获取量 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "营养价值":
                // This key adds a fixed 0.1 and ignores any value after the colon.
                Player.Instance.buffValue.营养价值 += 0.1f;
                break;
            case "作物自然生长量":
                Player.Instance.buffValue.作物自然生长量 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            case "钓鱼值":
                Player.Instance.buffValue.钓鱼值 += float.Parse(effect[1], CultureInfo.InvariantCulture);
                break;
            // Unrecognised keys change nothing.
            default:
                break;
        }
    }
}

[System.Serializable]
public class BuffValue
{
    public float 上课体力消耗减少;
    /// <summary>
    /// Collects the value of each 开启功能 effect, one string per level-up.
    /// </summary>
    public List<string> 开启功能记录;
    public float 教学进度获取;
    public float 教学知识获取;
    public float 最大体力;
    public float 浇水消耗;
    public float 浇水效果;
    public float 种子获取量;
    public float 抛竿消耗;
    public float 钓到稀有鱼概率;
    public float 营养价值;
    public float 地图移动消耗;
    public float 额外收获值;
    public float 作物自然生长量;
    public int 同学每日心情增加;
    public float 钓鱼值;

    public BuffValue()
    {
        this.上课体力消耗减少 = 0;
        this.开启功能记录 = new List<string>();
        this.教学进度获取 = 0;
        this.教学知识获取 = 0;
        this.最大体力 = 0;
        this.浇水消耗 = 0;
        this.种子获取量 = 0;
        this.抛竿消耗 = 0;
        this.钓到稀有鱼概率 = 0;
        this.营养价值 = 0;
        this.地图移动消耗 = 0;
        this.额外收获值 = 0;
        this.同学每日心情增加 = 0;
        this.作物自然生长量 = 0;
        this.钓鱼值 = 0;
        this.浇水效果 = 0;
    }
}
