using System.Text.RegularExpressions;
using Global;
using UnityEngine;
using Xunit;
using static WorldTests;

/// <summary>Figures shown, counted and charged as the code gives them: the 400 band, tutoring, days played, buying many, the children's meal.</summary>
public class FiguresTests
{
    [Fact]
    public void FiguresMatchWhatIsGivenCountedAndCharged()
    {
        string dir, shown;
        using (var play = new Play())
        {
            dir = play.KeepData();
            // As the gift codes set them: both gifts save the first morning again.
            PlayerPrefs.SetInt("乡村支教", 1);
            PlayerPrefs.SetInt("三好学生", 1);
            play.Do(Play.Opening);
            play.Do("call EveryearRewardPanel.ClosePanel");
            // A past cohort of six as the middle exam leaves it: 400 and 449 are the 400 band.
            foreach (int grade in new[] { 54, 102, 399, 400, 449, 450 })
                ClassEventManager.Instance.studentMiddleExamResultList.Add(new StudentMiddleExamResult("甲", "1", 0, grade, School.落榜));
            Assert.Contains("[Statistic400] 400分以上同学：2名", play.Do("tap 毕业生", "wait 1"));
            play.Do("call GraduateStudentPanel.Close", "wait 1", "call UIPanelManager.CLassOver");
            for (int i = 0; i < 10; i++) play.Do("tap");
            int perLesson = ClassEventManager.Instance.Get单次知识获取();
            // The tutorial's and the gift's 作业本: all six tutored, knowledge ×6, ×5 or ×7 with mood -6, -7 or -5.
            play.Do("call AfterClass.SelectLessonsTarget");
            for (int i = 0; i < 6; i++) play.Do("tap StudentList" + i);
            var gains = Regex.Matches(play.Do("call AfterClass.ComfirmStudentActiviy", "wait 3"), @"知识\+(\d+)。心情-(\d)");
            Assert.Equal(6, gains.Count);
            Assert.All(gains, g => Assert.Equal((12 - int.Parse(g.Groups[2].Value)) * perLesson, int.Parse(g.Groups[1].Value)));
            play.NoErrors();
        }
        using (var title = new Play(dataDir: dir))
            Assert.Contains("[totalDay] 游戏进行总天数：1天", title.Do("call LoadGamePanel.ShowGameDataPanel"));

        using var shop = Playground();
        // The many button buys ten, each at its price.
        void BuyMany(string good) => shop.Do("tap " + good, "call InventoryDisplay.DoInventoryOperatioMutiplyTimes",
            "call InventoryDisplay.CloseAndDestroyInventory", "wait 1");
        Travel(shop, "集市");
        Talk(shop, "菜摊", 0);
        BuyMany("白菜");
        Talk(shop, "肉铺", 0);
        BuyMany("鸡肉");
        Talk(shop, "杂货店", 0);
        BuyMany("普通鱼饵");
        Assert.Equal(500 - 10 * 8 - 10 * 20 - 10 * 5, Player.Instance.Money);
        Assert.Equal((10, 10, 10), (Play.Amount("白菜"), Play.Amount("鸡肉"), Play.Amount("普通鱼饵")));

        // The kitchen's first-visit gift of 白菜 and 鸡肉, then the children's meal: 9 vegetables and 4 meat.
        Travel(shop, "操场");
        shop.Do("tap 去厨房", "tap", "tap", "tap", "tap", "tap", "tap");
        Talk(shop, "灶台", 1);
        shown = shop.Do("tap 白菜", "call InventoryDisplay.DoInventoryOperationSingleTime", "call InventoryDisplay.DoInventoryOperationSingleTime",
            "tap 鸡肉", "call InventoryDisplay.DoInventoryOperationSingleTime", "call FoodBox.DoCooking");
        Assert.Contains("食材数量不够！", shown);
        shop.Do("tap 白菜");
        for (int i = 0; i < 7; i++) shop.Do("call InventoryDisplay.DoInventoryOperationSingleTime");
        shop.Do("tap 鸡肉", "call InventoryDisplay.DoInventoryOperationSingleTime", "call InventoryDisplay.DoInventoryOperationSingleTime", "call InventoryDisplay.DoInventoryOperationSingleTime");
        Assert.Contains("吃饱饱了，干去找点事干了。", shop.Do("call FoodBox.DoCooking", "wait 2", "tap", "tap"));
        Assert.Equal((7, 9), (Play.Amount("白菜"), Play.Amount("鸡肉")));
        shop.NoErrors();
    }
}
