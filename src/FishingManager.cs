/*
 * Picks the fish for one cast, and formats, parses and prices it. GenerateCurrentFish rolls a
 * fishing value from the bait, the player buff and the cast strength. It keeps each fish type
 * whose value window contains that value and stores one of them at random in CurrentFish as a
 * "name：weight" string. The other methods split that string on the full-width colon and look the
 * name up in InventoryManager. SetBaitValue should run first, because BaitValue feeds the roll.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishingManager : MonoBehaviour
{
    /// <summary>
    /// Singleton: the first Awake sets it, and later instances leave it unchanged.
    /// </summary>
    public static FishingManager Instance;
    /// <summary>
    /// Holds "name：weight" with the weight at two decimals, such as 鲫鱼：1.75.
    /// </summary>
    [HideInInspector]
    public string CurrentFish;
    [HideInInspector]
    public int BaitValue;
   

    private void Awake()
    {
        if (Instance==null)
        {
            Instance = this;
        }
    }

    public void SetBaitValue(string GoodName)
    {
        BaitValue=((Consumable)InventoryManager.Instance.GetGood(GoodName)).EffectValue;
    }

    public void GenerateCurrentFish(float Strength)
    {
        List<Fish> AllFish = new List<Fish>();
        foreach (Good good in InventoryManager.Instance.GoodList)
        {
            if (good.goodType.Equals(GoodType.农产品))
            {
                FarmProduce farmProduce = (FarmProduce)good;
                if (farmProduce.produceType.Equals(FarmProduceType.鱼类))
                {
                    Fish fish= (Fish)farmProduce;
                    AllFish.Add(fish);
                }
            }
        }
        // BaitValue + 40 + an integer drawn from [buff/2, 钓鱼随机值+buff), times Strength and
        // truncated. Example: bait 10, buff 20 and 钓鱼随机值 30 give the range [10, 50); a roll of 30
        // at Strength 0.5 gives 10+40+15 = 65.
        int FishingValue = BaitValue+40+(int)(Random.Range(((int)Player.Instance.buffValue.钓鱼值)/2, AllConst.钓鱼随机值+(int)Player.Instance.buffValue.钓鱼值)*Strength);
        Debug.Log(FishingValue);
        List<string> GetedFish = new List<string>();
        foreach (Fish fish in AllFish)
        {
            if (TryGetFish(FishingValue, fish))
            {
                GetedFish.Add(GetFish(FishingValue, fish));
            }
        }
        // Integer Random.Range excludes the upper bound, so each matching fish is equally likely.
        // The pick needs at least one fish whose window contains the value.
        CurrentFish = GetedFish[Random.Range(0, GetedFish.Count)];
    }

    public FishDifficulty GetCurrentFishDifficulty()
    {
        // Difficulty comes from the fish name alone; any name not listed here, 桂花鱼 included, is
        // VeryHard.
        switch (CurrentFish.Split('：')[0])
        {
            case "禾花鱼":
                return FishDifficulty.Easy;
            case "鲫鱼":
                return FishDifficulty.Nomal;
            case "鲈鱼":
                return FishDifficulty.Hard;
            default:
                return FishDifficulty.VeryHard;
        }
    }

    public void GetCurrentFish()
    {
        InventoryManager.Instance.GainFish(CurrentFish);
    }

    private bool TryGetFish(int FishingValue,Fish fish)
    {
        // Both bounds are exclusive, so a value equal to MinGetValue or MaxGetValue misses.
        if (FishingValue>fish.MinGetValue&&FishingValue<fish.MaxGetValue)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Weight scales linearly with the value's place in the window. Example: window 40–80, value 65
    /// and weights 0.5–2.5 give f = 25/40 = 0.625, so the weight is 0.625×2+0.5 = 1.75.
    /// </summary>
    private string GetFish(int FishingValue,Fish fish)
    {
        int x = FishingValue - fish.MinGetValue;
        int y = (fish.MaxGetValue - fish.MinGetValue);
        float f = (float)x / y;
        float w = (fish.MaxWeight - fish.MinWeight);
        float r =f*w+ fish.MinWeight;
        return fish.GoodName+"："+ r.ToString("f2");
    }

    public string GetCurrentFishName()
    {
        return CurrentFish.Split('：')[0];
    }

    public string GetCurrentFishWeight()
    {
        return CurrentFish.Split('：')[1];
    }

    /// <summary>
    /// Weight times the fish's NutritiveValue, truncated; for example, 1.75 at 10 gives 17.
    /// </summary>
    public int GetFishNutrition(string currentFish)
    {
        string[] fishInfo = currentFish.Split('：');
        Fish fish = (Fish)InventoryManager.Instance.GetGood(fishInfo[0]);
        return (int)(float.Parse(fishInfo[1])*fish.NutritiveValue);
        
    }

    public string GetFishName(string currentFish)
    {
        return currentFish.Split('：')[0];
    }

    public string GetFishWeight(string currentFish)
    {
        return currentFish.Split('：')[1];
    }

    /// <summary>
    /// Weight times the unit Price, with no rounding.
    /// </summary>
    public float GetFishPrice(string currentFish)
    {
        string[] fishInfo = currentFish.Split('：');
        int price = InventoryManager.Instance.GetGood(fishInfo[0]).Price;
        return float.Parse(fishInfo[1])*price;
    }

    public int GetCurrentFishNutrition()
    {
        string[] fishInfo = CurrentFish.Split('：');
        Fish fish = (Fish)InventoryManager.Instance.GetGood(fishInfo[0]);
        return (int)(float.Parse(fishInfo[1]) * fish.NutritiveValue);
    }

    public string GetFishDescritption(string thisFish)
    {
        string[] fishInfo = thisFish.Split('：');
        Fish fish = (Fish)InventoryManager.Instance.GetGood(fishInfo[0]);
        // Fills the [重量] and [营养] placeholders with the weight in Kg and the nutrition.
        return fish.Descript.Replace("[重量]", "重"+GetFishWeight(thisFish) +"Kg").Replace("[营养]", "营养+" + GetFishNutrition(thisFish));
    }
}
