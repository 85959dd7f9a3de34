/*
 * Runs the cooking panel. ReSetFoodBox sets the mode and lists the farm produce in the inventory.
 * Each pick goes through AddFood, which moves one unit from the inventory into CookingMetarials
 * and calls UpdateDisplay to recount. UpdateDisplay rebuilds the vegetable and meat counts, the
 * nutrition and the cooking-skill gain from the list, and writes the mode's caps into the need
 * labels. AddFood and CheckCookingCondition later parse those labels back as numbers. DoCooking
 * consumes the list when the counts match the caps exactly, and ReturnAllCookingMetial gives every
 * entry back to the inventory.
 */
using System.Collections.Generic;
using EPOOutline;
using Excel;
using Global;
using MyTool;
using UnityEngine;
using UnityEngine.UI;

public class FoodBox : MonoBehaviour
{
    public Text CookingSkillText;
    public Text FoodRateText;
    public Text FoodEffectText;
    public Text VegetableNeedText;
    public Text MeatNeedText;
    public Text VegetableNowText;
    public Text MeatNowText;
    public Text CurrentActionPoint;
    public DisplayBar NutritionBar;
    public InventoryDisplay FoodInventoryDisplay;
    /// <summary>
    /// Set by ReSetFoodBox; it decides which caps UpdateDisplay writes into the need labels.
    /// </summary>
    CookingMode CurrentCookingMode;
    /// <summary>
    /// Recomputed by UpdateDisplay from CookingMetarials; fish count toward meatCount, not toward a
    /// separate count.
    /// </summary>
    int vegetableCount;
    int meatCount;
    int NutritiveValue;
    int CookingSkillGain;
    FoodRateEnum FoodRate;
    /// <summary>
    /// Ingredients currently in the pot, one entry per good name, each with its accumulated amount.
    /// </summary>
    List<Inventory> CookingMetarials = new List<Inventory>();

    /// <summary>
    /// 食堂做饭
    /// </summary>
    public void ReSetFoodBox(CookingMode cookingMode)
    {
        // The mode must be stored before UpdateDisplay runs, because that call writes this mode's
        // caps into the need labels that AddFood parses.
        CurrentCookingMode = cookingMode;
        UpdateDisplay();
        FoodInventoryDisplay.SetMyInventoryDisplay("库存",
            InventoryManager.Instance.GetOneTypeInventory(GoodType.农产品),
             delegate (Inventory inventory, int i)
             {
                 // The selection callback handles a single unit only; any other count is just
                 // logged.
                 if (i == 1)
                 {
                     AddFood(inventory);
                 }
                 else
                 {
                     Debug.LogError("暂时没有处理物品数大于一的相关代码！");
                 }

             }, "选择");
    }
    //显示情况
    void UpdateDisplay()
    {
        // Totals start from zero on every call and are rebuilt from the whole list, so repeated
        // calls never double count.
        int vegeTemp = 0;
        int meatTemp = 0;
        int NutriTemp = 0;
        int cookingSkillTemp = 0;
       
        CurrentActionPoint.text = "当前体力：" + Player.Instance.ActionPoint.ToString();
        foreach (var item in CookingMetarials)
        {
            Debug.Log(item.GetGoodName());
            Good good = InventoryManager.Instance.GetGood(item.GetGoodName());
            if (good.goodType.Equals(GoodType.农产品))
            {
                FarmProduce farmProduce = (FarmProduce)good;
                switch (farmProduce.produceType)
                {
                    case FarmProduceType.蔬菜:
                        vegeTemp += item.Amout;
                        NutriTemp += farmProduce.NutritiveValue * item.Amout;
                        // Each unit adds its cooking value plus the shared base constant: cooking
                        // value 3 with base b and amount 2 adds (3+b)*2.
                        cookingSkillTemp += (farmProduce.CookingValue+AllConst.基础厨艺增加) * item.Amout;
                        break;
                    case FarmProduceType.肉类:
                        meatTemp += item.Amout;
                        NutriTemp += farmProduce.NutritiveValue * item.Amout;
                        cookingSkillTemp += (farmProduce.CookingValue+AllConst.基础厨艺增加) * item.Amout;
                        break;
                    case FarmProduceType.鱼类:
                        meatTemp += item.Amout;
                        // Fish nutrition is scaled by the weight string from FishingManager,
                        // parsed as a float: nutritive value 40 and weight "1.5" add 60.
                        NutriTemp += (int)(farmProduce.NutritiveValue*float.Parse(FishingManager.Instance.GetFishWeight(item.GoodName)));
                        cookingSkillTemp += (farmProduce.CookingValue+AllConst.基础厨艺增加) * item.Amout;
                        break;
                    default:
                        break;
                }
            }
        }

        CookingSkillText.text = "";
        // Only these two modes set the caps; any other mode leaves the labels as they were.
        switch (CurrentCookingMode)
        {
            case CookingMode.自己吃:
                VegetableNeedText.text = AllConst.个人最多蔬菜.ToString();
                MeatNeedText.text = AllConst.个人最多肉类.ToString();
                break;
            case CookingMode.和同学们一起吃:
                VegetableNeedText.text = AllConst.全体最多蔬菜.ToString();
                MeatNeedText.text = AllConst.全体最多肉类.ToString();
                break;
            default:
                break;
        }
        vegetableCount = vegeTemp;
        meatCount = meatTemp;
        Debug.Log("Player.Instance.buffValue.营养价值"+Player.Instance.buffValue.营养价值);
        // The player's nutrition buff scales the total, and the result is truncated to an int: 200
        // with a buff of 0.5 gives 300.
        NutritiveValue = (int)(NutriTemp*(1+Player.Instance.buffValue.营养价值));
        CookingSkillGain = cookingSkillTemp;

        VegetableNowText.text = vegeTemp.ToString();
        MeatNowText.text = meatTemp.ToString();
        CookingSkillText.text = CookingSkillGain.ToString();
        // The bar shows nutrition against the fixed maximum constant.
        NutritionBar.MoveBar(NutritiveValue, AllConst.营养值最高上线);
        // Runs last so the rating reads the freshly computed NutritiveValue and CookingSkillGain.
        DeterminRate();
    }
    //确定等级，评价，效果
    void DeterminRate()
    {
        // Each 70 points of nutrition is one rating step, clamped to 1–5: 210 gives 3, 50 gives 0
        // and is raised to 1, and 400 gives 5.
        int rateTemp = NutritiveValue / 70;
        rateTemp = Mathf.Clamp(rateTemp, 1, 5);
        FoodRate = (FoodRateEnum)rateTemp;
        FoodRateText.text = FoodRate.ToString();
        // The shown recovery is half the nutrition under integer division, so 215 gives 107;
        // DoCooking applies the same formula.
        int recoverValue = NutritiveValue/2;
        FoodEffectText.text = "行动力回复：" + recoverValue.ToString() + "\n厨艺+" + CookingSkillGain.ToString();
    }

    /// <summary>
    /// 添加食材进烹饪设备
    /// </summary>
    /// <param name="From"></param>
    public void AddFood(Inventory From)
    {
        // The looked-up good is cast to FarmProduce, so only farm produce may be passed in.
        FarmProduce farmProduceTemp = (FarmProduce)InventoryManager.Instance.GetGood(From.GetGoodName());
        switch (farmProduceTemp.produceType)
        {
            case FarmProduceType.肉类:
                // Meat and fish share meatCount and the meat cap. Reaching the cap rejects the
                // pick with a message before anything is taken from the inventory.
                if (meatCount >= int.Parse(MeatNeedText.text))
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("这类食材太多辣！");
                    return;
                }
                break;
            case FarmProduceType.鱼类:
                if (meatCount >= int.Parse(MeatNeedText.text))
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("这类食材太多辣！");
                    return;
                }
                break;
            case FarmProduceType.蔬菜:
                if (vegetableCount >= int.Parse(VegetableNeedText.text))
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("这类食材太多辣！");
                    return;
                }
                break;
            default:
                break;
        }
        // A fresh zero-amount entry is prepared, and it is replaced if the name is already in the
        // pot. Fish use the fish inventory type so that ReturnAllCookingMetial can tell them
        // apart.
        bool isInCookingList = false;
        Inventory inventory = null;
        if (farmProduceTemp.produceType == FarmProduceType.鱼类)
        {
             inventory = new Inventory(Global.InventoryType.鱼, From.GoodName, 0);
        }
        else
        {
             inventory = new Inventory( From.GoodName, 0);
        }
        
        foreach (Inventory Cooking in CookingMetarials)
        {
            if (Cooking.GoodName == From.GoodName)
            {
                isInCookingList = true;
                inventory = Cooking;
                break;
            }
        }
        // One unit leaves the inventory, and the pot entry grows only when LoseGood reports
        // success.
        if (InventoryManager.Instance.LoseGood(From, 1))
        {
            inventory.Amout += 1;
        }
        // New entries are added after their count is set; existing entries were already updated in
        // place.
        if (!isInCookingList)
        {
            CookingMetarials.Add(inventory);
        }
        // Refreshes both the totals and the inventory list so that the removed unit disappears
        // from it.
        UpdateDisplay();
        FoodInventoryDisplay.UpdateDisplay();
    }
    /// <summary>
    /// 开始做饭
    /// </summary>
    public void DoCooking()
    {
        if (CheckCookingCondition())
        {
            // Recovery and skill are captured into locals when cooking starts, so the callbacks
            // use these figures even though the second callback clears the list.
            int recoverValue = NutritiveValue/2;
            int skillGain = CookingSkillGain;
            // Three callbacks go to LongTimeActivity: the cooking sound, the state change, and the
            // closing dialogue.
            UIPanelManager.Instantce.LongTimeActivity(delegate 
            {
                SoundManager.Instance.MusicBegginAndFadeOut("做菜声",0.7f,1f);
            }, delegate 
            {
                // Records under 做过饭了 that cooking happened, then drops the ingredients without
                // returning them, since they were eaten.
                GameManager.Instance.AddGlobalTime(GlobalString.做过饭了 ,1);
                CookingMetarials.Clear();
                UIPanelManager.Instantce.ClosetAndDestroyAllPanel();
                Player.Instance.ActionPointRecoverAndDisplay(recoverValue);
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.厨,skillGain,true);
            }, delegate 
            {
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword ,"吃饱饱了，干去找点事干了。","我");
            });
        }
    }
    /// <summary>
    /// 归还已有食材
    /// </summary>
    public void ReturnAllCookingMetial()
    {
        foreach (var item in CookingMetarials)
        {
            // Ordinary goods go back with their amount; other entries, such as fish, go back
            // through GainFish by name.
            if (item.inventoryType.Equals(InventoryType.物品))
            {
                InventoryManager.Instance.GainGood(item.GoodName, item.Amout);
            }
            else
            {
                InventoryManager.Instance.GainFish(item.GoodName);
            }
        }
        // The list is emptied before the inventory list is rebuilt and UpdateDisplay recounts, so
        // all totals drop to zero.
        CookingMetarials.Clear();
        FoodInventoryDisplay.SetMyInventoryDisplay("库存",
                    InventoryManager.Instance.GetOneTypeInventory(GoodType.农产品),
                    delegate (Inventory inventory, int i)
                    {
                        if (i == 1)
                        {
                            AddFood(inventory);
                        }
                        else
                        {
                            Debug.LogError("暂时没有处理物品数大于一的相关代码！");
                        }

                    }, "选择");
        UpdateDisplay();
    }
    bool CheckCookingCondition()
    {
        // Cooking needs exactly the mode's need figures of each kind, 2 vegetables plus 1 meat for
        // 自己吃.
        if (vegetableCount==int.Parse(VegetableNeedText.text) && meatCount==int.Parse(MeatNeedText.text))
        {
            return true;
        }
        // Any mismatch in either count shows the shortage message and blocks cooking.
        UIPanelManager.Instantce.ShowGlobalMessage("食材数量不够！");
        return false;
    }
}
