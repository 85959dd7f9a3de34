using UnityEngine;
using Xunit;
using static WorldTests;

/// <summary>Shops, cooking and popcorn, the bag and skills.</summary>
public class ShopTests
{
    /// <summary>
    /// One operation per call, so each call buys or sells a single unit.
    /// </summary>
    static string Buy(Play play, string good) => play.Do("tap " + good, "call InventoryDisplay.DoInventoryOperationSingleTime");
    /// <summary>
    /// The wait lets the panel close before the next tap.
    /// </summary>
    static string Close(Play play) => play.Do("call InventoryDisplay.CloseAndDestroyInventory", "wait 1");

    /// <summary>From the playground into the school kitchen, through its first-visit gift of 白菜 and 鸡肉.</summary>
    static Play Kitchen()
    {
        var play = Playground();
        play.Do("tap 去厨房", "tap", "tap", "tap", "tap", "tap", "tap");
        return play;
    }

    [Fact]
    public void BuyingAtTheStallsAndShopsAndSellingToAMing()
    {
        using var play = Playground();
        Travel(play, "集市");
        string shown = Talk(play, "肉铺", 0);
        Assert.Contains("[InventoryDisplayName] 肉铺", shown);
        Assert.Contains("[ItemNameText] 牛肉", shown);
        shown = Buy(play, "猪肉");
        Assert.Contains("获得猪肉X1", shown);
        // 500 less 25 for the pork.
        Assert.Contains("[Money] 475", shown);
        shown = play.Do("tap LabelList0");
        Assert.Contains("[ItemNameText] 猪肉", shown);
        Close(play);
        Talk(play, "菜摊", 0);
        // 475 less 10.
        Assert.Contains("[Money] 465", Buy(play, "白菜种子"));
        Close(play);
        shown = Talk(play, "杂货店", 0);
        Assert.Contains("[ItemNameText] 史丹利", shown);
        // 465 less 5.
        Assert.Contains("[Money] 460", Buy(play, "普通鱼饵"));
        Close(play);
        shown = Talk(play, "阿明", 0);
        Assert.Contains("[ShowSellGoodDeclane] -35.0%", shown);
        // Selling the pork brings 16 back, 460 to 476, after the 35% cut shown.
        Assert.Contains("[Money] 476", Buy(play, "猪肉"));
        Close(play);

        Travel(play, "印刷厂");
        shown = Talk(play, "工人", 1);
        Assert.Contains("[ItemNameText] 进阶试卷", shown);
        // 476 less 5 for the book.
        Assert.Contains("[Money] 471", Buy(play, "作业本"));
        // Pork is 0 because the one bought was sold. The 4 books are three already held plus the
        // one bought.
        Assert.Equal((0, 1, 1, 4), (Play.Amount("猪肉"), Play.Amount("白菜种子"), Play.Amount("普通鱼饵"), Play.Amount("作业本")));
        play.NoErrors();
    }

    [Fact]
    public void CookingAMealAndMakingPopcorn()
    {
        using var play = Kitchen();
        // What the day's work would have left.
        Player.Instance.ActionPoint = 50;
        string shown = Talk(play, "灶台", 0);
        // The dish needs two vegetables. The kitchen's gift makes six cabbages.
        Assert.Contains("[VegetableNeedText] 2", shown);
        Assert.Contains("[ItemAmoutText] 6", shown);
        play.Do("tap 白菜", "call InventoryDisplay.DoInventoryOperationSingleTime", "call InventoryDisplay.DoInventoryOperationSingleTime");
        shown = play.Do("tap 鸡肉", "call InventoryDisplay.DoInventoryOperationSingleTime");
        Assert.Contains("[FoodEffectText] 行动力回复：32\n厨艺+22", shown);
        shown = play.Do("call FoodBox.DoCooking", "wait 2", "tap", "tap");
        Assert.Contains("(厨艺+22,体力回复32点)", shown);
        Assert.Equal(82, Player.Instance.ActionPoint);
        // 6 - 2 cabbages, and 3 - 1 chickens.
        Assert.Equal((4, 2), (Play.Amount("白菜"), Play.Amount("鸡肉")));
        Assert.Equal(22, Player.Instance.GetPlayerProperty(PlayerPropertyType.厨).CurrentExperience);

        // The corn the farm would have yielded.
        InventoryManager.Instance.GainGood("玉米", 3);
        // Once a meal is cooked, the cooking option is gone for the day and only popcorn remains.
        shown = play.Do("tap 灶台", "tap");
        Assert.Contains("今天已经做过饭了", shown);
        Assert.DoesNotContain("做饭自己吃", shown);
        shown = play.Do("tap worldOptionDisplaysList0", "call MakePopCornPanel.MakePop", "wait 2", "tap", "tap");
        // Popcorn costs 20: 82 to 62.
        Assert.Contains("[ActionPoint] 62", shown);
        Assert.Contains("(获得爆米花X6)", shown);
        // Three corn become six popcorn, two each, and all the corn is used.
        Assert.Equal((0, 6), (Play.Amount("玉米"), Play.Amount("爆米花")));
        play.NoErrors();
    }

    [Fact]
    public void TheBagFeedsASnackAndASkillLevelsUp()
    {
        using var play = Playground();
        // Teaching experience from earlier days, and the popcorn made the night before.
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, 45, false);
        // Stock of 6, so one use leaves 5.
        InventoryManager.Instance.GainGood("爆米花", 6);
        Player.Instance.ActionPoint = 50;
        play.Do("tap 去办公室", "wait 1");
        string shown = Talk(play, "备课案", 0);
        // Taking teaching past its first threshold raises it to level 2, with 1 of 100 left over.
        Assert.Contains("[MessageTextPrefabs(Clone)] 教学等级已升级，目前为等级2", shown);
        play.Do("tap", "tap");

        shown = play.Do("call UIPanelManager.ShowSkillPanel");
        Assert.Contains("[CurrentLevelText] 等级2", shown);
        Assert.Contains("[ShowExperienceDisplay] 1/100", shown);
        Assert.Contains("[NextLevelDescript] 升到等级3：解锁一天上六节课", shown);
        Assert.Contains("[FameText] 名声：0  出售物品的价格提高0%", shown);
        shown = play.Do("call SkillPanel.ShowInventory", "call MyInventoryPanel.ShowTheOthers");
        Assert.Contains("[GoodName] 作业本", shown);
        shown = play.Do("tap 爆米花");
        Assert.Contains("[CurrentDescritp] 自己做的爆米花，吃了能恢复一点体力。", shown);
        shown = play.Do("call MyCurrentSelectInventory.UseCurrentSelect");
        Assert.Contains("体力回复10", shown);
        Assert.Contains("[CurrentAmout] 库存：5", shown);
        Assert.Equal(55, Player.Instance.ActionPoint);
        play.NoErrors();
    }

    [Fact]
    public void ShopKitchenAndBagRefusals()
    {
        using var play = Kitchen();
        Talk(play, "灶台", 0);
        // The first operation has nothing selected. The second tap on chicken is over the kind's
        // limit, and cooking with one ingredient is too few.
        string shown = play.Do("call InventoryDisplay.DoInventoryOperationSingleTime", "tap 鸡肉", "call InventoryDisplay.DoInventoryOperationSingleTime",
            "call InventoryDisplay.DoInventoryOperationSingleTime", "call FoodBox.DoCooking");
        Assert.Contains("先选择物品！", shown);
        Assert.Contains("这类食材太多辣！", shown);
        Assert.Contains("食材数量不够！", shown);
        // Ingredients in the pot leave the stock: 3 - 1.
        Assert.Equal(2, Play.Amount("鸡肉"));
        play.Do("call CanteenPanelDisplay.CloseAndDestroy", "wait 1");
        // Closing the panel gives the unused ingredient back.
        Assert.Equal(3, Play.Amount("鸡肉"));
        shown = play.Do("tap 灶台", "tap", "tap worldOptionDisplaysList2", "call MakePopCornPanel.MakePop");
        Assert.Contains("玉米库存不足！", shown);
        play.Do("call MakePopCornPanel.CloseThis", "wait 1");

        InventoryManager.Instance.GainGood("爆米花", 3);
        play.Do("call UIPanelManager.ShowSkillPanel", "call SkillPanel.ShowInventory", "call MyInventoryPanel.ShowTheOthers", "tap 爆米花");
        // Third use is refused: only two of these per day. 3 - 2 leaves 1.
        shown = play.Do("call MyCurrentSelectInventory.UseCurrentSelect", "call MyCurrentSelectInventory.UseCurrentSelect", "call MyCurrentSelectInventory.UseCurrentSelect");
        Assert.Contains("今天吃太多这些了，真的吃不下啦。", shown);
        Assert.Equal(1, Play.Amount("爆米花"));
        play.Do("tap", "call SkillPanel.CloseThis");

        // 30 is below the beef's price.
        Player.Instance.Money = 30;
        play.Do("tap LeavePlaceBtn", "wait 1");
        Travel(play, "集市");
        Talk(play, "肉铺", 0);
        shown = Buy(play, "牛肉");
        Assert.Contains("资金不足啦！", shown);
        // The refused purchase takes no money and gives no beef.
        Assert.Equal(30, Player.Instance.Money);
        Assert.Equal(0, Play.Amount("牛肉"));
        play.NoErrors();
    }
}
