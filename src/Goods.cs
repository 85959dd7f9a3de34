/*
 * Defines the goods catalogue and the stacks that hold them. Good carries a kind, name, price and
 * description, and each subclass adds its own data: effect text, farm produce values, a consumable
 * effect, seed planting needs, or fish level and weight ranges. Inventory is a serializable stack
 * of a name plus an amount. Fish stacks resolve their name, description and weight through
 * FishingManager, and other stacks resolve them through InventoryManager. Static helpers move
 * amounts between stacks or into lists, cap the move at what the source holds, and append a new
 * stack when the list has none with that name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品
/// </summary>
public class Good
{
    /// <summary>
    /// 物品分类
    /// </summary>
    public GoodType goodType;

    /// <summary>
    /// 货物名称
    /// </summary>
    public string GoodName;

    /// <summary>
    /// 货物价格
    /// </summary>
    public int Price;

    /// <summary>
    /// 货物描述
    /// </summary>
    public string Descript;



    /// <summary>
    /// Stores all four base fields exactly as given. Every subclass constructor chains here first,
    /// so these fields are always set before the subclass fields.
    /// </summary>
    public Good(GoodType goodType, string goodName, int Price,string Descript)
    {
        this.goodType = goodType;
        GoodName = goodName;
        this.Price = Price;
        this.Descript = Descript;
    }
}

/// <summary>
/// 收藏品，纯收藏，无使用途径
/// </summary>
public class Colection : Good
{
    public string ColectionEffect;

    /// <summary>
    /// Adds only a free-text effect string on top of the base fields.
    /// </summary>
    public Colection(GoodType goodType, string goodName, int Price, string Descript, string ColectionEffect) : base(goodType, goodName, Price, Descript)
    {
        this.ColectionEffect = ColectionEffect;
    }

}

/// <summary>
/// 类地物品，可以直接影响游戏世界
/// </summary>
public class UsableProduct : Good
{
    public string UseEffect;

    public UsableProduct(GoodType goodType, string goodName, int Price, string Descript, string UseEffect) : base(goodType, goodName, Price, Descript)
    {
        this.UseEffect = UseEffect;
    }
}

/// <summary>
/// 类农产品物品
/// </summary>
public class FarmProduce : Good
{
    /// <summary>
    /// 农产品的种类
    /// </summary>
    public FarmProduceType produceType;

    /// <summary>
    /// 食用价值
    /// </summary>
    public int NutritiveValue;

    /// <summary>
    /// 烹饪价值
    /// </summary>
    public int CookingValue;

    /// <summary>
    /// InventoryDisplay casts any good whose goodType is 农产品 to FarmProduce to read produceType.
    /// Goods built with that kind must therefore be FarmProduce instances (or Fish), or the
    /// display's cast throws.
    /// </summary>
    public FarmProduce(GoodType goodType, string goodName, int Price, string Descript, FarmProduceType farmProduceType, int nutritiveValue, int cookingValue) : base(goodType, goodName, Price, Descript)
    {
        produceType = farmProduceType;

        NutritiveValue = nutritiveValue;

        CookingValue = cookingValue;
    }
}

/// <summary>
/// 可消耗的物品
/// </summary>
public class Consumable : Good
{
    /// <summary>
    /// 物品消耗类型
    /// </summary>
    public ConsumableType consumableType;

    /// <summary>
    /// 消耗属性影响的值，负为减少
    /// </summary>
    public int EffectValue;

    public Consumable(GoodType goodType, string goodName, int Price, string Descript,ConsumableType consumableType, int EffectValue) : base(goodType, goodName, Price, Descript)
    {
        this.consumableType = consumableType;

        this.EffectValue = EffectValue;
    }
}

/// <summary>
/// 种子，一种可以使用的物品
/// </summary>
public class Seed:Consumable
{
    /// <summary>
    /// 该种子对应的农田对象
    /// </summary>
    public string TargetVegetable;
    /// <summary>
    /// 种子种植的时候土地所需的适应性
    /// </summary>
    public int HealthNeed;
    /// <summary>
    /// 施肥后农田使用恢复和增加适应性的能力
    /// </summary>
    public int MaxHealthIncrease;

    /// <summary>
    /// The parameter TagetVegetable is stored in TargetVegetable. consumableType and EffectValue
    /// are passed up to Consumable.
    /// </summary>
    public Seed(GoodType goodType, string goodName, int Price, string Descript, ConsumableType consumableType, int EffectValue,string TagetVegetable,int healthNeed,int maxHealthIncrease) : base(goodType, goodName, Price, Descript, consumableType, EffectValue)
    {
        this.HealthNeed = healthNeed;
        this.MaxHealthIncrease = maxHealthIncrease;
        this.TargetVegetable = TagetVegetable;
    }
}

/// <summary>
///鱼,一种特殊的食材
/// </summary>
public class Fish:FarmProduce
{
    /// <summary>
    /// 获得鱼类需要的钓鱼等级
    /// </summary>
    public int MinGetValue;

    /// <summary>
    /// 最大可获得鱼的钓鱼等级
    /// </summary>
    public int MaxGetValue;
    /// <summary>
    /// 鱼类的最小重量
    /// </summary>
    public float MinWeight;

    /// <summary>
    /// 鱼类重量的最大值
    /// </summary>
    public float MaxWeight;

    /// <summary>
    /// Produce fields go up to FarmProduce. The level and weight ranges are stored as given,
    /// without ordering them.
    /// </summary>
    public Fish(GoodType goodType, string goodName, int Price, string Descript, FarmProduceType farmProduceType, int nutritiveValue, int cookingValue,int MinGetValue,int MaxGetValue, float MinWeight, float MaxWeight) : base(goodType, goodName, Price, Descript, farmProduceType, nutritiveValue, cookingValue)
    {
        this.MinGetValue = MinGetValue;
        this.MaxGetValue = MaxGetValue;
        this.MinWeight = MinWeight;
        this.MaxWeight = MaxWeight;
    }
}

/// <summary>
/// 道具,可在战斗中使用的物品
/// </summary>
public class Item : Good
{
    /// <summary>
    /// Adds nothing beyond Good; it exists to give a separate type.
    /// </summary>
    public Item(GoodType goodType, string goodName, int Price, string Descript) : base(goodType, goodName, Price, Descript)
    {
    }
}

/// <summary>
/// 背包
/// </summary>
[System.Serializable]
public class Inventory
{
    /// <summary>
    /// 背包种类
    /// </summary>
    public InventoryType inventoryType;

    /// <summary>
    /// 背包内物品的名称
    /// </summary>
    public string GoodName;

    /// <summary>
    /// 背包物品的数量
    /// </summary>
    public int Amout;

    /// <summary>
    /// Defaults the stack kind to 物品. GetGoodsToInventory uses this constructor for new stacks, so
    /// stacks it creates are always 物品.
    /// </summary>
    public Inventory( string goodName, int amout)
    {
        this.inventoryType = InventoryType.物品;
        this.GoodName = goodName;
        this.Amout = amout;
    }

    public Inventory(InventoryType type,string goodName,int amout)
    {
        this.inventoryType = type;
        this.GoodName = goodName;
        this.Amout = amout;
    }

    /// <summary>
    /// 获得该背包物品的名称
    /// </summary>
    public string GetGoodName()
    {
        // For fish stacks, GoodName is passed to FishingManager as a lookup key rather than shown
        // directly.
        if (inventoryType.Equals(InventoryType.鱼))
        {
            return FishingManager.Instance.GetFishName(GoodName);
        }
        else
        {
            return GoodName;
        }
    }

    /// <summary>
    /// 获得该背包物品的描述
    /// </summary>
    public string GetGoodDescript()
    {
        if (inventoryType.Equals(InventoryType.鱼))
        {

            return FishingManager.Instance.GetFishDescritption(GoodName);
        }
        else
        {
            // Non-fish descriptions are looked up in InventoryManager by the stack's name.
            return InventoryManager.Instance.GetGoodDescript(GoodName);
        }
    }

    /// <summary>
    /// 获得该物品的数量
    /// </summary>
    public string GetGoodAmountStr()
    {
        if (inventoryType.Equals(InventoryType.鱼))
        {
            // Fish stacks show the weight from FishingManager with a "Kg" suffix instead of Amout,
            // so the count is never shown for fish.
            return FishingManager.Instance.GetFishWeight(GoodName)+"Kg";
        }
        else
        {
            return Amout.ToString();
        }
    }

    /// <summary>
    /// 从一个背包向另外一个背包移动物品
    /// </summary>
    /// <param name="TakeFrom">目标物品</param>
    /// <param name="amout">移动数量</param>
    /// <param name="TakeTo">移动到的目标</param>
    public static void TakeGoods(Inventory TakeFrom, int amout, Inventory TakeTo)
    {
        // Both stacks must hold the same name. On a mismatch it logs an error and changes neither
        // amount.
        if (TakeFrom.GoodName != TakeTo.GoodName)
        {
            Debug.LogError("物品错误");
            return;
        }

        //不足移动的量，全部移动
        if (TakeFrom.Amout < amout)
        {
                // The move is capped at what the source holds. For example, with TakeFrom holding
                // 3 and a request of 5, TakeTo gains 3 and TakeFrom drops to 0.
                TakeTo.Amout += TakeFrom.Amout;
                TakeFrom.Amout = 0;
            
        }
        //如果有多余的物品，移动需要的量
        else
        {
                // Enough is held, so exactly the requested amount moves. For example, with 10 held
                // and a request of 4, TakeTo gains 4 and TakeFrom keeps 6.
                TakeTo.Amout += amout;
                TakeFrom.Amout -= amout;
            
        }
    }

    /// <summary>
    /// 从分类背包移动到一个固定背包里
    /// </summary>
    public static void TakeGoodsToInventory(Inventory TakeFrom,int amout,List<Inventory> TakeTo)
    {
        bool IsContatinsGood = false;
        // A zero-amount placeholder is used only if no stack in the list matches. It keeps
        // TakeFrom's kind, so a fish stack stays a fish stack.
        Inventory TakeInventory = new Inventory(TakeFrom.inventoryType, TakeFrom.GoodName, 0);
        foreach(Inventory i in TakeTo)
        {
            // With duplicate names the last match wins, and the new stack is of TakeFrom's kind.
            if (i.GoodName == TakeFrom.GoodName)
            {
                TakeInventory = i;
                IsContatinsGood = true;
            }
        }

        // Uses the same cap as TakeGoods: the move never exceeds TakeFrom.Amout.
        if (TakeFrom.Amout < amout)
        {
            TakeInventory.Amout += TakeFrom.Amout;
            TakeFrom.Amout = 0;
        }
        else
        {

            TakeInventory.Amout += amout;
            TakeFrom.Amout -= amout;
        }

        // The placeholder is appended only after it is filled. If TakeFrom held 0, the list still
        // gains a stack with amount 0.
        if (!IsContatinsGood)
        {
            TakeTo.Add(TakeInventory);
        }
    }

    /// <summary>
    /// 获得一个固定数量物品到一个背包，数量无限
    /// </summary>
    /// <param name="GetGoodName">获得物品的名称</param>
    /// <param name="amout">物品数量</param>
    /// <param name="TakeTo">获得的背包对象</param>
    public static void GetGoodsToInventory(string GetGoodName, int amout, List<Inventory> TakeTo)
    {
        bool IsContatinsGood = false;
        // Starts a 0-amount stack of kind 物品. It is replaced by the last existing stack with the
        // same name, if there is one.
        Inventory TakeInventory = new Inventory(GetGoodName, 0);
        foreach (Inventory i in TakeTo)
        {
            if (i.GoodName == GetGoodName)
            {
                TakeInventory = i;
                IsContatinsGood = true;
            }
        }
        // No upper limit is applied. For example, an existing stack of 5 plus 3 becomes 8, and a
        // new name becomes a stack of 3.
        TakeInventory.Amout += amout;
        if (!IsContatinsGood)
        {
            TakeTo.Add(TakeInventory);
        }
    }



}
