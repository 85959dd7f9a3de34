using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Lessons: course choice, normal lesson, review, quiz, card lesson.</summary>
public class LessonTests
{
    /// <summary>New game → introduction → letter → classroom → roll-call, up to the course choice.</summary>
    static Play Morning()
    {
        var play = new Play();
        play.Do("call LoadGamePanel.NewGame", "tap", "tap", "tap", "tap");
        // One Continue per student, six; the next one ends the introduction.
        for (int i = 0; i < 6; i++) play.Do("call ShowStudentAtBegginingPanel.Continue");
        play.Do("call ShowStudentAtBegginingPanel.Continue", "tap", "tap",
            "tap 信件", "tap envelope", "call LetterPanel.CloesLetterPanel", "tap", "tap", "tap LeavePlaceBtn");
        // One MiddleBtn per student in the roll-call.
        for (int i = 0; i < 6; i++) play.Do("tap MiddleBtn");
        return play;
    }

    /// <summary>Picks the lesson's options: each step an option, then the homework, then the results.</summary>
    static string PlayLesson(Play play, int steps, int homework = 0) =>
        string.Concat(Enumerable.Range(0, steps).Select(i => play.Do("tap", $"tap OptionDisplaysList{i % 3}/btn")))
        + play.Do("tap", $"tap OptionDisplaysList{homework}/btn", "tap", "tap Btn");

    /// <summary>
    /// The whole class's knowledge, for checks that it rose.
    /// </summary>
    static float Knowledge() => GameManager.Instance.StudentList.Sum(s => s.studentValue.知识);

    [Fact]
    public void CourseChoiceSetsTheCourseAndCarriesHalfTheLeftover()
    {
        using var play = Morning();
        // A leftover of 9 from an earlier course.
        ClassEventManager.Instance.RestProcess = 9;
        string shown = play.Do("tap", "tap", "tap", "tap", "tap", "tap");
        Assert.Contains("[Text] 教学进度溢出：9", shown);
        Assert.Contains("[StatText] 阶段：四则运算", shown);
        string chosen = play.Do("tap singleSelectCourseDisplays1", "call SelectCoursePanel.Comfirm");
        Assert.Contains("[CourseProcessText] 阶段：四则运算", chosen);
        Assert.Contains("[textManager] 好啦，那么准备开始上课吧。", chosen);
        Assert.Equal("四则运算", ClassEventManager.Instance.CurrentCourse.CourseName);
        // Half the leftover carries into the chosen course: 9 / 2 truncates to 4, and the leftover
        // becomes 0.
        Assert.Equal(4, ClassEventManager.Instance.CurrentCourse.TeachProcess);
        Assert.Equal(0, ClassEventManager.Instance.RestProcess);
        play.Do("tap");
        Assert.True(Object.FindObjectOfType<NewBeforeClass>().BegginClassBtn.gameObject.activeSelf);
        play.NoErrors();
    }

    [Fact]
    public void NormalLessonGivesKnowledgeGradeExperienceAndUpgradesTheCourse()
    {
        using var play = Morning();
        play.Do("tap", "tap", "tap", "tap", "tap", "tap", "tap singleSelectCourseDisplays0", "call SelectCoursePanel.Comfirm", "tap");
        Course course = ClassEventManager.Instance.CurrentCourse;
        // With six lessons adding 36, progress reaches 70 + 36 = 106.
        course.TeachProcess = 70; // as taught on earlier days
        InventoryManager.Instance.GainGood("爆米花", 6);
        int points = Player.Instance.ActionPoint;
        int experience = Player.Instance.GetPlayerProperty(PlayerPropertyType.教).CurrentExperience;

        string begun = play.Do("call NewBeforeClass.ClassBeggin", "call ClassEventDisplayBoard.DetermineTodayCourseNum8");
        Assert.Contains("你今天打算上几堂课？", begun);
        Assert.Contains("你决定今天上六堂课", begun);
        Assert.Contains("教学进度+36", begun);
        Assert.Contains("[ValueText] 教学进度：106", begun);
        Assert.Contains("是否把给同学分发爆米花", play.Do("tap"));
        // Handing out the popcorn raises the knowledge gain to 8.
        Assert.Contains("知识获取量：8", play.Do("call ClassEventDisplayBoard.GivePop"));
        // All six are handed out, one per student.
        Assert.False(InventoryManager.Instance.ContainInventory("爆米花") && InventoryManager.Instance.GetInventory("爆米花").Amout > 0);

        string lesson = PlayLesson(play, 6, homework: 1);
        Assert.Contains("[EventCountText] (6/6)", lesson);
        Assert.Contains("[OptionDescript] 布置很多作业", lesson);
        Assert.Contains("同学们晚上做作业将收获更多知识", lesson);
        Assert.Contains("[ClassOverAchivementText] 评价：", lesson);
        Assert.Contains("[TeachExpGain] 教学经验+", lesson);
        // One knowledge line per student, six.
        Assert.Equal(6, lesson.Split('\n').Count(l => l.StartsWith("[KnowlegeGain] 知识+")));
        Assert.True(Knowledge() > 0);
        // Six lessons cost more than 65 action points.
        Assert.True(Player.Instance.ActionPoint < points - 65);
        Assert.True(Player.Instance.GetPlayerProperty(PlayerPropertyType.教).CurrentExperience > experience);
        Assert.Equal(CurrentDayHomeWork.很多作业, ClassEventManager.Instance.currentDayHomeWork);

        string upgrade = play.Do("tap");
        Assert.Contains("[ClassStatText] 阶段：文言文", upgrade);
        Assert.Contains("[FinishRewardText] 获得阶段奖励：知识获取量+1", upgrade);
        // Finishing the course clears the current course and advances the 语文 one.
        Assert.Null(ClassEventManager.Instance.CurrentCourse);
        Assert.Equal("文言文", ClassEventManager.Instance.CurrentYuwenCourse.CourseName);
        // Progress past 100 carries over: 106 - 100 = 6.
        Assert.Equal(course.TeachProcess - 100, ClassEventManager.Instance.RestProcess);
        play.Do("call CourseUpgrade.CloseThis", "wait 2");
        Assert.NotNull(Object.FindObjectOfType<AfterClass>());
        play.NoErrors();
    }

    [Fact]
    public void ReviewLessonTeachesWithoutACourse()
    {
        using var play = Morning();
        play.Do("tap", "tap", "tap", "tap", "tap", "tap", "call NewBeforeClass.BegginReview");
        Assert.Contains("[CurrentReviewArrangementText] 复习", play.Do("call ArrangeReviewPanel.Arrangexitijiangjie"));
        string begun = play.Do("call ArrangmentBox.DoArrangement", "call ClassEventDisplayBoard.DetermineTodayCourseNum4");
        Assert.Contains("[CourseProcessText] 阶段：复习", begun);
        Assert.Contains("你决定今天上四堂课", begun);
        // A review adds no teaching progress.
        Assert.DoesNotContain("教学进度+", begun);
        string lesson = PlayLesson(play, 4);
        Assert.Contains("[EventCountText] (4/4)", lesson);
        Assert.Contains("[ClassOverAchivementText] 评价：", lesson);
        Assert.True(Knowledge() > 0);
        play.Do("tap", "wait 2");
        Assert.NotNull(Object.FindObjectOfType<AfterClass>());
        play.NoErrors();
    }

    [Fact]
    public void QuizSpendsPapersAndActionPoints()
    {
        using var play = Morning();
        play.Do("tap", "tap", "tap", "tap", "tap", "tap", "call NewBeforeClass.BegginReview");
        InventoryManager.Instance.GainGood("普通试卷", 2);
        play.Do("call ExamArrangement.ShowOneTypeInventoryPanel");
        Assert.Contains("[SelectGoodName] 普通试卷（库存：2）", play.Do("tap ShowGoodPrefabs(Clone)"));
        Assert.Contains("[PaperName] 普通试卷", play.Do("call SelectOneTypeGoodPanel.ComfirmThis"));
        string options = play.Do("call ArrangeReviewPanel.ArrangeXiaoceyan");
        Assert.Contains("[OptionNameText] 测验两份试卷", options);
        Assert.Contains("[ActionConsumDisplay] 27", options);
        // With two papers held, the option above two cannot be picked.
        Assert.False(Object.FindObjectsOfType<ReviewOption>().Single(o => o.name == "reviewOption3").GetComponent<UnityEngine.UI.Button>().interactable);
        int points = Player.Instance.ActionPoint;
        play.Do("tap reviewOption2");
        string begun = play.Do("call ArrangmentBox.DoArrangement");
        Assert.Contains("[CourseProcessText] 阶段：小测验", begun);
        // The quiz costs 27 points and uses both papers.
        Assert.Equal(points - 27, Player.Instance.ActionPoint);
        Assert.Equal(0, InventoryManager.Instance.GetInventory("普通试卷")?.Amout ?? 0);
        Assert.Contains("你告诉同学们今天测验两份试题", play.Do("call ClassEventDisplayBoard.ConfirmLittleExamContinue"));
        string quiz = PlayLesson(play, 5);
        Assert.Contains("[EventCountText] (5/5)", quiz);
        Assert.Contains("[ClassOverAchivementText] 评价：", quiz);
        Assert.True(GameManager.Instance.StudentList.All(s => s.studentValue.知识 > 0));
        play.NoErrors();
    }

    [Fact]
    public void CardLessonPlaysCardsUntilClassIsOver()
    {
        using var play = Morning();
        var deck = CardSystem.Instantce.cardDest.CardDestCards; // 提问 then 解答 dealt first
        // 解答 goes to the front first, then 提问 ahead of it, so 提问 is dealt first and 解答 second.
        foreach (string name in new[] { "解答", "提问" })
        {
            Card card = deck.Find(c => c.CardName == name);
            deck.Remove(card);
            deck.Insert(0, card);
        }
        // The card table's own start is the game manager's: the lesson's minutes and seats.
        string dealt = play.Do("tap", "tap", "tap", "tap", "tap", "tap", "call CardSystem.CardGameBeggin");
        // The lesson's 90 minutes are the card table's action points.
        Assert.Contains("[ActionPointDisplay] 90min", dealt);
        Assert.Equal(3, dealt.Split('\n').Count(l => l.StartsWith("[CardNameText]")));
        string played = play.Do("tap CardPosList0/CardPrefabs(Clone)", "tap CardPosList0/CardPrefabs(Clone)");
        Assert.Contains("[TeacherWordPrefabs.Text]", played);
        Assert.Contains("[ShowStudentGainPrefabs(Clone)] 知识+", played);
        float asked = Knowledge();
        Assert.True(asked > 0);
        play.Do("tap CardPosList0/CardPrefabs(Clone)", "tap CardPosList0/CardPrefabs(Clone)");
        Assert.Equal(10 * asked, Knowledge() - asked, 1); // 解答 right after 提问: 10 each, not 3
        Assert.Contains("[CardNameText]", play.Do("call CardSystem.搜肠刮肚"));
        string turn = play.Do("call CardSystem.EndTurn");
        Assert.Equal(3, turn.Split('\n').Count(l => l.StartsWith("[CardNameText]")));
        // At most 40 turns, ending once 3 minutes or fewer are left.
        for (int i = 0; i < 40 && CardSystem.Instantce.myCard.GetActionPoint > 3; i++) play.Do("call CardSystem.EndTurn");
        Assert.True(CardSystem.Instantce.myCard.GetActionPoint <= 3);
        ClassEvent bell = CardSystem.Instantce.ClassEventPanel;
        // Cards are played until the bell panel shows.
        for (int i = 0; i < 5 && !bell.gameObject.activeSelf; i++) play.Do("tap CardPosList0/CardPrefabs(Clone)", "tap CardPosList0/CardPrefabs(Clone)");
        Assert.True(bell.gameObject.activeSelf);
        Assert.True(CardSystem.Instantce.myCard.GetActionPoint <= 0);
        Assert.Equal("下课时间到", bell.ClassEventText.text);
        string results = play.Do("tap EventBtn");
        // One knowledge line per student once class is over.
        Assert.Equal(6, results.Split('\n').Count(l => l.StartsWith("[KnowlegeGain] 知识+")));
        Assert.Contains("[ClassOverAchivementText] 评价：", results);
        play.Do("tap", "wait 2");
        Assert.NotNull(Object.FindObjectOfType<AfterClass>());
        play.NoErrors();
    }

    [Fact]
    public void LessonsRefuseWithoutACourseAPaperAPaperCountOrActionPoints()
    {
        using var play = Morning();
        play.Do("tap", "tap", "tap", "tap", "tap", "tap");
        Assert.Contains("[MessageTextPrefabs(Clone)] 请先选择一个科目！", play.Do("call SelectCoursePanel.Comfirm"));
        Assert.Null(ClassEventManager.Instance.CurrentCourse);
        play.Do("call NewBeforeClass.BegginReview");
        Assert.Contains("[textManager] 还没选择试卷呢，要先选试卷，才能安排测验。", play.Do("call ArrangeReviewPanel.ArrangeXiaoceyan"));
        InventoryManager.Instance.GainGood("普通试卷", 1);
        play.Do("tap", "call ExamArrangement.ShowOneTypeInventoryPanel", "tap ShowGoodPrefabs(Clone)", "call SelectOneTypeGoodPanel.ComfirmThis",
            "call ArrangeReviewPanel.ArrangeXiaoceyan");
        Assert.Contains("[textManager] 还没选择今天要测试多少份试卷呢。", play.Do("call ArrangmentBox.DoArrangement"));
        play.Do("tap", "tap reviewOption1");
        // Too few points for the quiz, which must refuse before taking the paper.
        Player.Instance.ActionPoint = 10;
        Assert.Contains("[MessageTextPrefabs(Clone)] 体力不足啦！", play.Do("call ArrangmentBox.DoArrangement"));
        Assert.Equal(1, InventoryManager.Instance.GetInventory("普通试卷").Amout);
        // The refusal opens no class.
        Assert.Null(Object.FindObjectOfType<InClassPanel>());
        play.NoErrors();
    }
}
