/*
 * Keeps the farm's crops and advances their growth. FarmManager holds the live list of
 * FarmVegetable objects and steps each one on DayGone and NewGameYear. Growth adds nutrition to
 * CurrentHealth, and DetermineGrowStat turns that into a stage by splitting the seed's HealthNeed
 * into thirds. FarmVegetableSaver is the serializable snapshot: it keeps the seed by name, and the
 * loading constructor looks the Seed up again through InventoryManager. HavestThis removes the
 * crop from the manager's list and adds the yield to the inventory.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
[System.Serializable]
public class FarmVegetableSaver
{
    public int GrowDay;
    public string TargetVegetable;
    public string SeedName;
    public int CurrentHealth;
    public int fertilizerEffect;
    public bool IsFetiliazed;
    public GrowStat growStat;
    public int PosNum;
    public FarmVegetableSaver(int GrowDay, string TargetVegetable, string SeedName, int CurrentHealth, int fertiliazerEffect, bool IsFetiliazed, GrowStat growStat, int PosNum)
    {
        this.GrowDay = GrowDay;
        this.TargetVegetable = TargetVegetable;
        this.SeedName = SeedName;
        this.CurrentHealth = CurrentHealth;
        this.fertilizerEffect = fertiliazerEffect;
        this.IsFetiliazed = IsFetiliazed;
        this.growStat = growStat; this.PosNum = PosNum;
    }
}
public class FarmVegetable
{
    public int GrowDay;
    public string TargetVegetable;
    public Seed seed;
    public int CurrentHealth;
    public int fertilizerEffect;
    public bool isFetilizered;
    public bool isWatering;
    public GrowStat growStat;
    public int PosNum;
    public FarmVegetable(Seed seed, int posNum)
    {
        GrowDay = 0;
        TargetVegetable = seed.TargetVegetable;
        CurrentHealth = 0;
        fertilizerEffect = 0;
        isFetilizered = false;
        isWatering = false;
        growStat = GrowStat.种子期;
        PosNum = posNum;
        this.seed = seed;
    }
    public FarmVegetable(FarmVegetableSaver farmVegetableSaver)
    {
        GrowDay = farmVegetableSaver.GrowDay;
        TargetVegetable = farmVegetableSaver.TargetVegetable;
        CurrentHealth = farmVegetableSaver.CurrentHealth;
        fertilizerEffect = farmVegetableSaver.fertilizerEffect;
        isFetilizered = farmVegetableSaver.IsFetiliazed;
        // Watering is not saved, so a loaded crop always starts unwatered.
        isWatering = false;
        growStat = farmVegetableSaver.growStat;
        PosNum = farmVegetableSaver.PosNum;
        // This is a direct cast, which throws if the saved name resolves to a good that is not a
        // Seed.
        seed = (Seed)InventoryManager.Instance.GetGood(farmVegetableSaver.SeedName);
    }
    public void FarmVegetableStatChange()
    {
        // GrowDay counts every day, including days spent mature; only the nutrition gain stops
        // once the crop is ripe.
        GrowDay++;
        if (growStat == GrowStat.成熟期)
        {
            return;
        }
        int Value = AllConst.每日营养自然增加 + (int)Player.Instance.buffValue.作物自然生长量;
        if (isWatering)
        {
            Value += AllConst.浇水基础营养值 + (int)Player.Instance.buffValue.浇水效果;
        }
        // fertilizerEffect is added every day and is never reset here, so one fertilizing keeps
        // boosting each later day.
        Value += fertilizerEffect;
        // Daily gain is capped at one stage width, HealthNeed / 3. With HealthNeed 90 a crop gains
        // at most 30 per day, so it crosses at most one stage boundary per day.
        Value = Mathf.Clamp(Value, 0, seed.HealthNeed / 3);
        CurrentHealth += Value;
        DetermineGrowStat();
        // Watering counts for one day only.
        isWatering = false;
    }
    public void FastGrowByAds()
    {
        // Skips the mature check, but DetermineGrowStat clamps the result. Example: a growth buff
        // of 2 adds 3 × 3 = 9.
        CurrentHealth += 3 * (1+(int)Player.Instance.buffValue.作物自然生长量);
        DetermineGrowStat();
    }
    public void FarmVegetableNewGameYear()
    {
        if (growStat == GrowStat.成熟期)
        {
            return;
        }
        // This flat 30 is not capped at a stage width, so it can skip a stage when HealthNeed is
        // below 90.
        CurrentHealth += 30;
        DetermineGrowStat();
        isWatering = false;
    }

    /// <summary>
    /// 决定当前处于哪个阶段
    /// </summary>
    void DetermineGrowStat()
    {
        // Health is clamped to 0..HealthNeed, divided by a third of HealthNeed and mapped to enum
        // values 1 to 4. With HealthNeed 90: health 0–29 gives 1, 30–59 gives 2, 60–89 gives 3,
        // and exactly 90 gives 4.
        CurrentHealth = Mathf.Clamp(CurrentHealth, 0, seed.HealthNeed);
        int Cut = seed.HealthNeed / 3;
        int Level = CurrentHealth / Cut;
        growStat = (GrowStat)(Level + 1);
    }
    public void WarterIt()
    {
        isWatering = true;
    }
    public void FertilizeIt(int FettilizeEffect)
    {
        // Replaces any earlier effect instead of adding to it.
        fertilizerEffect = FettilizeEffect;
        isFetilizered = true;
    }
    public int HavestThis()
    {
        // Four of the seven entries are 1, so a harvest yields 1 with probability 4/7 and 2 with
        // probability 3/7.
        int[] harvestCounts = { 1,1,1,1,2,2,2 };
        int harvestCount=harvestCounts[UnityEngine.Random.Range(0, harvestCounts.Length)];
        // The crop leaves the manager's list before its goods are granted, and the count is
        // returned to the caller.
        FarmManager.Instance.farmVegetables.Remove(this);
        InventoryManager.Instance.GainGood(TargetVegetable, harvestCount);
        return harvestCount;
    }


}
public class FarmManager : MonoBehaviour
{
    public static FarmManager Instance;
    public List<FarmVegetable> farmVegetables = new List<FarmVegetable>();
    private void Awake()
    {
        // Only the first instance registers; a later FarmManager neither replaces it nor is
        // destroyed.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    public FarmVegetable SeedVegetable(Seed seed, int posNum)
    {
        FarmVegetable farmVegetable = new FarmVegetable(seed, posNum);
        farmVegetables.Add(farmVegetable);
        return farmVegetable;
    }
    public void NewGameYear()
    {
        foreach (FarmVegetable farmVegetable in farmVegetables)
        {
            farmVegetable.FarmVegetableNewGameYear();
        }
    }
    public void DayGone()
    {
        foreach (FarmVegetable farmVegetable in farmVegetables)
        {
            farmVegetable.FarmVegetableStatChange();
        }
    }
}
