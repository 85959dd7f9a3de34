/*
 * Serializable record of one repair target's current and maximum level, filled by its constructor.
 */
using UnityEngine;

[System.Serializable]
public class RepairInfo
{
    public Global.RepairType repairType;
    public int CurrentLevel;
    public int MaxLevel;
    public RepairInfo(Global.RepairType repairType,
    int currentLevel,
    int MaxLevel)
    {
        this.repairType = repairType;
        CurrentLevel = currentLevel;
        this.MaxLevel = MaxLevel;
    }
}
