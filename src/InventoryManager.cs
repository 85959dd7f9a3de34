/*
 * Builds the goods catalogue from the "GoodSettings" XML and keeps the player's stock, then serves
 * the shop, sell and use flows from these two lists. LoadGoods fills GoodList once, and every
 * later lookup resolves an Inventory entry to its Good by comparing names against that list. Stock
 * changes go through GainGood, LoseGood and GainColection, which edit MyInventoryList in place.
 * Prices come from the catalogue or from FishingManager and are scaled by GetCurrentOff, which
 * depends on Player fame. UI panels are opened through UIPanelManager and receive BuyGood as their
 * click callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Xml.Linq;
using System;
using System.Globalization;
/// <summary>
/// Reached from other scripts through the static Instance set in Awake.
/// </summary>
public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first InventoryManager that runs Awake; a later one leaves it unchanged but stays
    /// alive.
    /// </summary>
    public static InventoryManager Instance;

    [HideInInspector]
    public List<Good> GoodList = new List<Good>(); //从XML加载所有物品的信息，存放在这个列表里

    [HideInInspector]
    public List<Inventory> MyInventoryList = new List<Inventory>(); //我的物品，我的库存

    [HideInInspector]
    public SellGoodType CurrentSellGoodType;

    public List<string> MeatStore; //肉铺的商品列表

    public List<string> VegetableStore; //菜摊的商品列表

    //杂货店的商品列表
    public List<string> 杂货店;

    //印刷厂的商品列表
    public List<string> 印刷厂;

    private void Awake()
    {
        // Only the first instance claims the singleton slot.
        if (Instance == null)
        {
            Instance = this;
        }

    }


    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Builds a Good subclass for each Good element, chosen by the Type attribute of its enclosing
    /// Catogery element, and appends it to GoodList. Calling it twice appends every good a second
    /// time. A missing child element makes SelectSingleNode return null, so the InnerText access
    /// throws, and a malformed number or enum name makes int.Parse or Enum.Parse throw and ends the
    /// load.
    /// </summary>
    public void LoadGoods()
    {
        // GameManager.LoadXml supplies the root node that the XPath queries below search.
        XmlNode GoodSettings = GameManager.LoadXml("GoodSettings");

        //寻找Catogery标记的节点
        XmlNodeList nodeList = GoodSettings.SelectNodes("descendant::Catogery");
        // The descendant axis matches Catogery elements at any depth, not only direct children.
        foreach(XmlNode nodeClass in nodeList)
        {
            //得到一类物品的类型
            string goodClassType = ((XmlElement)nodeClass).GetAttribute("Type");

            //寻找当前类型的Good子标签的节点
            XmlNodeList goodNodeList = nodeClass.SelectNodes("descendant::Good");
            foreach (XmlNode goodNode in goodNodeList)
            {
                // The category type is read once per Catogery but checked again for each good, so
                // every good under one category takes the same branch.
                switch (goodClassType)
                {
                    case "FarmProduce":
                        // Name, GoodType and Price come from attributes of the Good element, while
                        // the other fields come from child elements.
                        XmlElement element = (XmlElement)goodNode;
                        string GoodName = element.GetAttribute("GoodName");
                        // Enum.Parse is case-sensitive here, so the attribute text must match a
                        // GoodType member name exactly.
                        GoodType goodType = (GoodType)Enum.Parse(typeof(GoodType), element.GetAttribute("GoodType"));
                        int Price = int.Parse(element.GetAttribute("Price"));
                        string GoodDescript = goodNode.SelectSingleNode("./Descript").InnerText;
                        FarmProduceType farmProduceType = (FarmProduceType)Enum.Parse(typeof(FarmProduceType), goodNode.SelectSingleNode("./FarmProduceType").InnerText);
                        // A 鱼类 entry also needs catch and weight ranges and becomes a Fish, while
                        // any other produce type needs only the nutrition and cooking values.
                        if (farmProduceType == FarmProduceType.鱼类)
                        {
                            int NutritiveValue = int.Parse(goodNode.SelectSingleNode("./NutritiveValue").InnerText);
                            int CookingValue = int.Parse(goodNode.SelectSingleNode("./CookingValue").InnerText);
                            int MinGetValue = int.Parse(goodNode.SelectSingleNode("./MinGetValue").InnerText);
                            int MaxGetValue = int.Parse(goodNode.SelectSingleNode("./MaxGetValue").InnerText);
                            // InvariantCulture makes "1.5" parse the same way on every device
                            // locale.
                            float MinWeight = float.Parse(goodNode.SelectSingleNode("./MinWeight").InnerText, CultureInfo.InvariantCulture);
                            float MaxWeight = float.Parse(goodNode.SelectSingleNode("./MaxWeight").InnerText, CultureInfo.InvariantCulture);
                            Fish fish = new Fish(goodType, GoodName, Price, GoodDescript, farmProduceType, NutritiveValue, CookingValue, MinGetValue, MaxGetValue, MinWeight, MaxWeight);
                            GoodList.Add(fish);  
                        }
                        else
                        {
                            int NutritiveValue = int.Parse(goodNode.SelectSingleNode("./NutritiveValue").InnerText);
                            int CookingValue = int.Parse(goodNode.SelectSingleNode("./CookingValue").InnerText);
                            FarmProduce farmProduce = new FarmProduce(goodType, GoodName, Price, GoodDescript, farmProduceType, NutritiveValue, CookingValue);
                            GoodList.Add(farmProduce);
                        }
                        break;
                    case "ConsumableType":
                        XmlElement element2 = (XmlElement)goodNode;
                        string GoodName2 = element2.GetAttribute("GoodName");
                        GoodType goodType2 = (GoodType)Enum.Parse(typeof(GoodType), element2.GetAttribute("GoodType"));
                        int Price2 = int.Parse(element2.GetAttribute("Price"));
                        string GoodDescript2 = goodNode.SelectSingleNode("./Descript").InnerText;
                        ConsumableType consumableType = (ConsumableType)Enum.Parse(typeof(ConsumableType), goodNode.SelectSingleNode("./ConsumableType").InnerText);
                        int EffectValue = int.Parse(goodNode.SelectSingleNode("./EffectValue").InnerText);
                        // Seeds need three extra fields beyond the shared consumable ones, so the
                        // 种子 branch reads more child elements.
                        if (consumableType == ConsumableType.种子)
                        {
                            string TargetVegetable = goodNode.SelectSingleNode("./TargetVegetable").InnerText;
                            int HealthNeed = int.Parse(goodNode.SelectSingleNode("./HealthNeed").InnerText);
                            int MaxHealthIncrease = int.Parse(goodNode.SelectSingleNode("./MaxHealthIncrease").InnerText);
                            Seed seed = new Seed(goodType2, GoodName2, Price2, GoodDescript2, consumableType, EffectValue, TargetVegetable, HealthNeed, MaxHealthIncrease);
                            GoodList.Add(seed);
                        }
                        else
                        {
                            Consumable consumable = new Consumable(goodType2, GoodName2, Price2, GoodDescript2, consumableType, EffectValue);
                            GoodList.Add(consumable);
                        }
                        break;
                    case "UsableProduct":
                        XmlElement element3 = (XmlElement)goodNode;
                        string GoodName3 = element3.GetAttribute("GoodName");
                        GoodType goodType3 = (GoodType)Enum.Parse(typeof(GoodType), element3.GetAttribute("GoodType"));
                        int Price3 = int.Parse(element3.GetAttribute("Price"));
                        string GoodDescript3 = goodNode.SelectSingleNode("./Descript").InnerText;
                        string UseEffect = goodNode.SelectSingleNode("./UseEffect").InnerText;

                        UsableProduct usableProduct = new UsableProduct(goodType3, GoodName3, Price3, GoodDescript3,UseEffect);
                        GoodList.Add(usableProduct);
                        break;
                    case "Colection":
                        XmlElement element4 = (XmlElement)goodNode;
                        string GoodName4 = element4.GetAttribute("GoodName");
                        GoodType goodType4 = (GoodType)Enum.Parse(typeof(GoodType), element4.GetAttribute("GoodType"));
                        int Price4 = int.Parse(element4.GetAttribute("Price"));
                        string GoodDescript4 = goodNode.SelectSingleNode("./Descript").InnerText;

                        string ColectionEffect = goodNode.SelectSingleNode("./ColectionEffect").InnerText;

                        Colection colection = new Colection(goodType4, GoodName4, Price4, GoodDescript4, ColectionEffect);
                        GoodList.Add(colection);
                        break;



                    // A category Type that matches none of the cases adds nothing, and its goods
                    // never reach GoodList.
                    default: break;
                }
            }
        }
    }



    //从GoodlList找的一个物品，返回一个物品的Descript
    public string GetGoodDescript(string GoodName)
    {
        // Linear scan; the first good whose name matches wins.
        foreach(Good good in GoodList)
        {
            if(good.GoodName == GoodName)
            {
                return good.Descript;
            }
        }
        Debug.LogError("找不到物品");
        // Returns an empty description after logging, so the UI still has text to show.
        return "";
    }

    //从GoodlList找的一个物品，返回这个物品
    public Good GetGood(string GoodName)
    {
        // Same lookup as GetGoodDescript but returns the Good itself, or null after logging when
        // no name matches.
        foreach (Good good in GoodList)
        {
            if (good.GoodName == GoodName)
            {
                return good;
            }
        }
        Debug.LogError("找不到物品");
        return null;
    }

    /// <summary>
    /// Resolves each stock entry to its catalogue Good and keeps the entries whose GoodType equals
    /// the argument, in stock order.
    /// </summary>
    public List<Inventory> GetOneTypeInventory(GoodType goodType)
    {
        List<Inventory> inventoryList = new List<Inventory>();
        foreach(Inventory element in MyInventoryList)
        {
            if (GetGood(element.GetGoodName()).goodType.Equals(goodType))
            {
                inventoryList.Add(element);
            }
        }
        return inventoryList;
    }

    /// <summary>
    /// Keeps the stock entries whose good is a 农产品 with the given produce type.
    /// </summary>
    public List<Inventory> GetOneTypeInventory(FarmProduceType farmProduceType)
    {
        List<Inventory> inventoryList = new List<Inventory>();
        foreach (Inventory element in MyInventoryList)
        {
            Debug.Log("elemnt.GoodName" + element.GoodName);
            Good good = GetGood(element.GetGoodName());


            // The && evaluates the FarmProduce cast only after the 农产品 check passes.
            if (good.goodType.Equals(GoodType.农产品) && ((FarmProduce)good).produceType.Equals(farmProduceType))
            {
                inventoryList.Add(element);
            }
        }
        return inventoryList;
    }

    /// <summary>
    /// Keeps the stock entries whose good is a 消耗品 with the given consumable type.
    /// </summary>
    public List<Inventory> GetOneTypeInventory(ConsumableType ConsumableType)
    {
        List<Inventory> inventoryList = new List<Inventory>();
        foreach (Inventory element in MyInventoryList)
        {
            Good good = GetGood(element.GetGoodName());
            // The Consumable cast runs only for goods already typed 消耗品.
            if (good.goodType.Equals(GoodType.消耗品) && ((Consumable)good).consumableType.Equals(ConsumableType)) 
            {
                inventoryList.Add(element);
            }
        }
        return inventoryList;
    }



    /// <summary>
    /// Stores the sell mode before the panel opens, so code that later reads CurrentSellGoodType
    /// sees this call's value.
    /// </summary>
    public void ShowSellStore(List<Inventory> inventories, SellGoodType sellGoodType)
    {
        CurrentSellGoodType = sellGoodType;
        UIPanelManager.Instantce.ShowSellGoodPanel("库存",inventories);
    }

    /// <summary>
    /// Meat and vegetable stalls pass a label list and BuyGood with the "买" text to the display.
    /// The grocery and printing shops instead pass Good objects built from their inspector name
    /// lists. Any other label opens nothing.
    /// </summary>
    public void ShowStore(InventoryLabelType StoreType)
    {
        switch(StoreType)
        {

            case InventoryLabelType.肉铺:
                //显示物品种类
                UIPanelManager.Instantce.ShowInventoryDisplay("肉铺",new List<InventoryLabelType>() { InventoryLabelType.肉铺 }, BuyGood,"买");
                break;
            case InventoryLabelType.菜摊:
                UIPanelManager.Instantce.ShowInventoryDisplay("菜摊", new List<InventoryLabelType>() { InventoryLabelType.菜摊 }, BuyGood, "买");
                break;
            case InventoryLabelType.杂货店:
                UIPanelManager.Instantce.ShowInventoryDisplay("杂货店", GetStroeGood(InventoryLabelType.杂货店));
                break;
            case InventoryLabelType.印刷厂:
                UIPanelManager.Instantce.ShowInventoryDisplay("印刷厂", GetStroeGood(InventoryLabelType.印刷厂));
                break;
        }
    }


    /// <summary>
    /// Removes i units from this exact stock entry. It returns false and changes nothing if the
    /// entry is null, not in MyInventoryList, or holds fewer than i units. An entry that reaches
    /// zero is removed, so for example an Amout of 5 minus 5 drops the entry from the list.
    /// </summary>
    public bool LoseGood(Inventory good, int i)
    {
        if (good != null)
        {
            if (MyInventoryList.Contains(good))
            {
                // Checking before subtracting keeps Amout from going negative.
                if (good.Amout < i)
                {
                    return false;
                }
                good.Amout -= i;
                if (good.Amout == 0)
                {
                    MyInventoryList.Remove(good);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Name-based form of LoseGood. It works on the first stock entry with this name, as found by
    /// GetInventory.
    /// </summary>
    public bool LoseGood(string GoodName, int i)
    {

        Inventory inventory = GetInventory(GoodName);

        if (inventory != null)
        {
            // GetInventory only returns entries taken from MyInventoryList, so this check passes
            // for any non-null result.
            if (MyInventoryList.Contains(inventory))
            {
                if (inventory.Amout < i)
                {
                    return false;
                }
                inventory.Amout -= i;
                if (inventory.Amout == 0)
                {
                    MyInventoryList.Remove(inventory);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    //返回物品库存是否存在
    public bool ContainGood(string GoodName, int i)
    {
        foreach(Inventory ele in MyInventoryList)
        {
            if (ele.GetGoodName() == GoodName)
            {
                if (ele.Amout >= i)
                    return true;
                else 
                    return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first stock entry whose name matches, or null when none does.
    /// </summary>
    public Inventory GetInventory(string GoodName)
    {
        foreach (Inventory element in MyInventoryList)
        {
            if (element.GetGoodName() == GoodName)
            {
                return element;
            }
        }
        return null;
    }

    /// <summary>
    /// Adds i to every existing entry with this name, or creates one new entry when none exists.
    /// For example, gaining 3 of a good held at 2 leaves one entry at 5.
    /// </summary>
    public void GainGood(string goodName, int i)
    {
        bool isContain = false;
        foreach (Inventory inventory in MyInventoryList)
        {
            if (inventory.GoodName == goodName)
            {
                inventory.Amout += i;
                isContain = true;
            }
        }
        if (isContain == false)
        {
            Inventory new_good = new Inventory(goodName, i);
            MyInventoryList.Add(new_good);
        }
    }



    /// <summary>
    /// Each caught fish becomes its own one-unit entry of type 鱼 and is never merged, which is why
    /// the sell display shows fish amounts as 1.
    /// </summary>
    public void GainFish(string FishInventory)
    {
        Inventory Fish = new Inventory(InventoryType.鱼,FishInventory, 1);
        MyInventoryList.Add(Fish);
    }


    /// <summary>
    /// 获得收藏品
    /// 用代码确实很方便，不用冗余的结构体实现方式
    /// 但也有损失：
    /// 1.缺少了一些编辑时的提示
    /// 2.缺少了一些典型的奖励，比如金钱，体力
    /// 3.奖励值不好控制范围
    /// 为此，玩家在收藏馆获得收藏的经验应当是提升开店等级
    /// </summary>
    /// <param name="colectionName">获得收藏品</param>
    public void GainColection(string colectionName)
    {
        // An entry with Amout above zero counts as owned, so a second copy is refused with a
        // message, and its effect is not applied again.
        if (ContainInventory(colectionName))
        {
            UIPanelManager.Instantce.ShowGlobalMessage("已经拥有此收藏品！");
            return;
        }
        //查找属性
        foreach(Good ele in GoodList)
        {
            if(ele.GoodName == colectionName)
            {
                Colection colection = (Colection)ele;
                // The buff is applied before the stock entry is added, once per acquisition.
                DoColectionEffect(colection);
                MyInventoryList.Add(new Inventory(colectionName, 1));
            }
        }

    }

    /// <summary>
    /// Parses ColectionEffect as a label and a number split on the full-width colon '：', then adds
    /// the number to the matching Player buffValue field. For example, "钓鱼值：5" adds 5 to 钓鱼值. The
    /// label 作物自然增长量 adds to 作物自然生长量 and 知识获取 adds to 教学知识获取. A label that matches no case changes
    /// nothing.
    /// </summary>
    private void DoColectionEffect(Colection colection)
    {
        string[] strCol = colection.ColectionEffect.Split('：');
        switch (strCol[0])
        {
            case "钓鱼值":
                // 钓鱼值 is parsed as an int, while every other case is parsed as a float with
                // InvariantCulture.
                Player.Instance.buffValue.钓鱼值 += int.Parse(strCol[1]);
                break;
            case "地图移动消耗":
                Player.Instance.buffValue.地图移动消耗 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "浇水消耗":
                Player.Instance.buffValue.浇水消耗 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "额外收获值":
                Player.Instance.buffValue.额外收获值 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "作物自然增长量":
                Player.Instance.buffValue.作物自然生长量 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "教学进度获取":
                Player.Instance.buffValue.教学进度获取 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "知识获取":
                Player.Instance.buffValue.教学知识获取 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "浇水效果":
                Player.Instance.buffValue.浇水效果 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;
            case "最大体力":
                Player.Instance.buffValue.最大体力 += float.Parse(strCol[1], CultureInfo.InvariantCulture);
                break;


        }
    }


    /// <summary>
    /// Unlike GetInventory, this also requires a positive amount.
    /// </summary>
    public bool ContainInventory(string GoodName)
    {
        foreach (Inventory ele in MyInventoryList)
        {
            if (ele.GetGoodName() == GoodName && ele.Amout > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same merge rules as GainGood, then queues a "获得&lt;name&gt;X&lt;amount&gt;" line on the
    /// dialogue reward stack.
    /// </summary>
    public void GainGoodAndDisplay(string goodName, int i)
    {
        bool isContain = false;
        foreach (Inventory inventory in MyInventoryList)
        {
            if (inventory.GoodName == goodName)
            {
                inventory.Amout += i;
                isContain = true;
            }
        }
        if (isContain == false)
        {
            Inventory new_good = new Inventory(goodName, i);
            MyInventoryList.Add(new_good);
        }
        DialogeManeger.Instance.RewardStackAdd("获得" + goodName + "X" + i.ToString());
    }



    //根据名声获得当前商店打折程度
    public float GetCurrentOff()
    {
        // The sell multiplier grows linearly with fame and is clamped to [0, 0.95], so selling
        // never returns more than 95% of the list price. For example, a raw sum of 1.2 is capped
        // at 0.95.
        return Mathf.Clamp(AllConst.正常出售价格折扣 + Player.Instance.Fame * AllConst.名声提高售价率, 0, 0.95f);
    }

    /// <summary>
    /// Charges money and adds goods only when TryConsumMoney returns true; on failure the stock is
    /// unchanged. The catalogue entry is looked up by the clicked entry's name on every branch.
    /// </summary>
    public void BuyGood(Inventory good, int i)
    {
        //扣除金钱，并获得物品
        if (GetGood(good.GoodName).goodType.Equals(GoodType.消耗品))
        {
            // Fertilizer (肥料) is sold in a fixed batch of 20 at Price * 20 whatever i is, which
            // matches the "20" and Cost*20 that ItemDislplay shows for it.
            if (((Consumable)GetGood(good.GoodName)).consumableType.Equals(ConsumableType.肥料))
            {
                if (Player.Instance.TryConsumMoney(GetGood(good.GoodName).Price * 20))
                {
                    Inventory.GetGoodsToInventory(good.GoodName, 20, MyInventoryList);
                    UIPanelManager.Instantce.ShowGlobalMessage("获得" + good.GoodName + "X" + 20.ToString());
                }
            }
            else
            {
                if (Player.Instance.TryConsumMoney(GetGood(good.GoodName).Price * i))
                {
                    Inventory.GetGoodsToInventory(good.GoodName, i, MyInventoryList);
                    UIPanelManager.Instantce.ShowGlobalMessage("获得" + good.GoodName + "X" + i.ToString());
                }
            }

        }
        else if (GetGood(good.GoodName).goodType.Equals(GoodType.收藏品))
        {
            // Collections are refused before any money is taken if one is already owned.
            if (ContainInventory(good.GoodName))
            {
                UIPanelManager.Instantce.ShowGlobalMessage("已经拥有此收藏品！");
                return;
            }

            // A collection costs one Price and goes through GainColection, so buying one also
            // applies its buff.
            if (Player.Instance.TryConsumMoney(GetGood(good.GoodName).Price))
            {
                GainColection(good.GoodName);
                UIPanelManager.Instantce.ShowGlobalMessage("获得收藏品：" + good.GoodName );
            }
        }
        else
        {
            // Goods that are neither consumables nor collections cost Price * i.
            if (Player.Instance.TryConsumMoney(GetGood(good.GoodName).Price * i))
            {
                Inventory.GetGoodsToInventory(good.GoodName, i, MyInventoryList);
                UIPanelManager.Instantce.ShowGlobalMessage("获得" + good.GoodName + "X" + i.ToString());
            }

        }




    }

    /// <summary>
    /// Pays only after LoseGood succeeds, so a failed removal pays nothing. The payout is the unit
    /// price times i times GetCurrentOff, truncated by the int cast. For example, 3 units at 10
    /// with a multiplier of 0.8 give 24.
    /// </summary>
    public void SellGood(Inventory good, int i)
    {

        if (LoseGood(good, i))
        {
            SoundManager.Instance.PlaySound("获得金钱", 0.5f);
            // Only these two inventory types yield money. Ordinary items use the catalogue price,
            // and fish use the FishingManager price for that fish name.
            switch (good.inventoryType)
            {
                case InventoryType.物品:
                    Player.Instance.GainMoneyAndSound((int)(i * GetGood(good.GoodName).Price * GetCurrentOff()));
                    break;
                case InventoryType.鱼:
                    Player.Instance.GainMoneyAndSound((int)(i * FishingManager.Instance.GetFishPrice(good.GoodName) * GetCurrentOff()));
                    break;
            }




        }
    }



    /// <summary>
    /// 获得指定店铺的物品
    /// </summary>
    /// <param name="inventoryLabelType"></param>
    /// <returns></returns>
    public List<Good> GetStroeGood(InventoryLabelType inventoryLabelType)
    {
        // Turns the shop's inspector name list into catalogue goods in list order. Every name must
        // exist in GoodList, because the Debug.Log line dereferences the result of GetGood.
        List<Good> goodList = new List<Good>();
        //杂货店的商品
        switch (inventoryLabelType)
        {
            case InventoryLabelType.杂货店:
                for (int i = 0; i < 杂货店.Count; i++)
                {
                    goodList.Add(GetGood(杂货店[i]));
                    Debug.Log(GetGood(杂货店[i]).GoodName);
                }
                break;
            case InventoryLabelType.印刷厂:
                for (int i = 0; i < 印刷厂.Count; i++)
                {
                    goodList.Add(GetGood(印刷厂[i]));
                    Debug.Log(GetGood(印刷厂[i]).GoodName);
                }
                break;
        }


        return goodList;
    }




    /// <summary>
    /// 使用可使用产品
    /// </summary>
    /// <param name="inventory">可使用产品</param>
    public void UseUsableProduct(Inventory inventory)
    {
        //找到对应可使用产品
        Good good = GetGood(inventory.GoodName);
        // Goods of any other type are ignored.
        if(good.goodType == GoodType.可使用品)
        {
            // UseEffect is parsed as a label and a value split on '：', and only the 体力 label does
            // anything here.
            string[] uses = ((UsableProduct)good).UseEffect.Split('：');
            switch (uses[0])
            {
                case "体力":
                    // GameManager.CheckGlobalTime gates the use on the 吃过零食了 counter with a limit
                    // of 2. When it refuses, the product is kept and a refusal line is shown.
                    if (GameManager.Instance.CheckGlobalTime(GlobalString.吃过零食了, 2))
                    {
                        //执行回复功能
                        LoseGood(inventory,1); //这里扣除只是为了只能使用，不能卖出
                        // The value after the colon is parsed as an int and passed to
                        // Player.ActionPointRecover.
                        Player.Instance.ActionPointRecover(int.Parse(uses[1]));
                        //调用显示
                        UIPanelManager.Instantce.ShowGlobalMessage("体力回复" + uses[1]);
                        // Incrementing the counter after each use is what lets the check above
                        // eventually refuse.
                        GameManager.Instance.AddGlobalTime(GlobalString.吃过零食了, 1);
                    }
                    else
                    {
                        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "今天吃太多这些了，真的吃不下啦。", "我", null);
                    }
                    break;
            }
        }

    }

}
