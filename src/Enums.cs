/*
 * Declares the game's enums in the Global namespace, and the global using makes that namespace
 * visible in every file of the compilation without a using line. Most enums take the values 0, 1,
 * 2 and so on in declaration order. Some set explicit values so they can be compared or cast to
 * and from int, and several pairs are laid out to line up by value.
 */
global using Global;
namespace Global;

public enum AdType
{
    ActionPoint,
    Farm,
    GainFish,
}

/// <summary>
/// This enum has three members in the same order as AdType, so a cast by value maps ActionPoint to
/// 获得体力, Farm to 获得生长值 and GainFish to 直接获得鱼.
/// </summary>
public enum AdsType
{
    获得体力,
    获得生长值,
    直接获得鱼,
}

public enum AfterClassActivity
{
    谈话,
    课外活动,
    补习,
    自由活动,
}

public enum BlackCoverType
{
    普通,
    步行,
    讲解,
    小测验,
    日夜交替,
    课外运动,
    文字,
    中考日,
}

/// <summary>
/// Female is 0 and Male is 1, while Sex puts 男 at 0 and 女 at 1, so a cast by value between the two
/// enums swaps the sexes.
/// </summary>
public enum CharacterSex
{
    Female,
    Male,
}

public enum ChattingEventType
{
    谈论学习,
    谈论同学关系,
    谈论课外活动,
    谈论家庭情况,
    对老师的看法,
    谈论未来理想,
    谈论考试,
}

public enum CheckCardType
{
    HadPlayed,
    InDest,
    InHand,
}

/// <summary>
/// 零 to 十 take the values 0 to 10, so casting a number in that range gives its matching character.
/// </summary>
public enum ChineseUpperLetter
{
    零,
    一,
    二,
    三,
    四,
    五,
    六,
    七,
    八,
    九,
    十,
}

/// <summary>
/// Negative values mark the bad atmospheres. Enum.GetValues orders members by their unsigned bit
/// pattern, so it lists 平静, 轻松, 活跃 and 求知, then 煎熬, 催眠 and 无聊.
/// </summary>
public enum ClassAtmosphereStat
{
    平静 = 0,
    轻松 = 1,
    活跃 = 2,
    求知 = 3,
    无聊 = -1,
    催眠 = -2,
    煎熬 = -3,
}

public enum ClassCatogery
{
    通用,
    自我介绍,
    古诗词,
    文言文,
    课文赏析,
    写作,
    四则运算,
    数与代数,
    方程式,
    几何,
    英语音标,
    英语单词,
    英语语法,
    综合应用,
    数学,
    英语,
    历史,
    地理,
    生物,
    复习,
    小测验,
}

public enum ClassEventType
{
    开始之前,
    课堂介绍,
    课堂内容,
    随机事件,
    课堂结束,
    布置作业,
}

/// <summary>
/// No member has the value 0, so default(ClassOverAchivment), like an unset field of this type, is
/// no named member. The same holds for ExamRank, FoodRateEnum, GrowStat, School, SchoolRank,
/// StudentRank and 心情阶段.
/// </summary>
public enum ClassOverAchivment
{
    A = 5,
    B = 4,
    C = 3,
    D = 2,
    E = 1,
}

public enum ConsumableType
{
    试卷,
    种子,
    肥料,
    鱼饵,
    其它,
}

public enum CookingMode
{
    自己吃,
    和同学们一起吃,
}

public enum CourseNum
{
    四节课,
    六节课,
    八节课,
}

/// <summary>
/// This enum has the same five members in the same order as SelectCourseType, so the two convert by
/// value.
/// </summary>
public enum CourseType
{
    语文课,
    数学课,
    英语课,
    复习课,
    小测验课,
}

public enum CurrentDayHomeWork
{
    一般多作业,
    很多作业,
}

public enum DisplayType
{
    ActionPoint,
    Money,
}

public enum EventSpecailStr
{
    知识,
    氛围,
    诗名,
    同学,
    正确答案,
    错误答案,
    随机诗人,
    问题,
    幸福感,
    同学状态改变,
    同学幸福感,
}

public enum EventType
{
    好,
    坏,
    一般,
}

public enum ExamRank
{
    不及格 = 1,
    及格 = 2,
    中等 = 3,
    良好 = 4,
    优秀 = 5,
}

public enum FarmProduceType
{
    肉类,
    蔬菜,
    鱼类,
}

/// <summary>
/// 普通日子 is 0, which makes it the default value; the other members have fixed values that are not
/// consecutive.
/// </summary>
public enum Festival
{
    劳动节 = 6,
    赶闹子 = 10,
    教师节 = 13,
    鬼节 = 20,
    丰收日 = 27,
    普通日子 = 0,
}

public enum FishDifficulty
{
    Easy,
    Nomal,
    Hard,
    VeryHard,
}

public enum FishingStrength
{
    不给力,
    一般般,
    还不错,
    超完美,
}

public enum FoodRateEnum
{
    清汤寡水 = 1,
    样样俱全 = 2,
    色味俱佳 = 3,
    回味无穷 = 4,
    美味佳肴 = 5,
}

public enum GameBegginType
{
    NewGame,
    LoadGame,
}

public enum GlobalString
{
    做过饭了,
    看过备课案了,
    撸过猫了,
    吃过零食了,
    和刘大妈聊天,
    和老张探讨钓鱼,
    和李二狗聊天,
    获得李二狗BUFF,
    和隐士探讨学问,
    听厂长抱怨,
    和小芳玩,
    帮忙卸货,
    和陈奶奶聊天,
    喝茶,
    农伯伯请教种植,
    和路人农民交谈,
    已经帮过肥波了,
    做过爆米花了,
}

public enum GoodType
{
    农产品,
    物品,
    消耗品,
    可使用品,
    收藏品,
}

public enum GrowStat
{
    种子期 = 1,
    发芽期 = 2,
    成长期 = 3,
    成熟期 = 4,
    枯萎期 = 5,
}

public enum InventoryLabelType
{
    肉,
    蔬菜,
    物品,
    肉铺,
    菜摊,
    杂货店,
    印刷厂,
}

public enum InventoryType
{
    物品,
    鱼,
}

public enum ItemDisplayType
{
    Inventory,
    Store,
    Sell,
}

public enum KnowlegeType
{
    理解力,
    记忆力,
    运算力,
}

public enum LetterType
{
    主线,
    支线,
    事件,
    其它,
    随机,
}

public enum LoadGameType
{
    StartPanel,
    RestartPanel,
}

public enum MoveInDerection
{
    从上,
    从下,
    从左,
    从右,
}

public enum OutsideActivityType
{
    老鹰抓小鸡,
    跳大绳,
    拔河,
    踢毽子,
}

public enum PlayerPropertyType
{
    教,
    农,
    渔,
    厨,
}

public enum QuestionType
{
    诗句补充,
    朝代,
    释义,
    阅读理解,
    通用,
}

public enum RandomEventType
{
    学生好事件 = 1,
    学生坏事件 = -1,
    学生很坏事件 = -2,
    真随机事件 = 0,
}

public enum RepairType
{
    教室,
    操场,
    菜地,
}

public enum RewardAndEventBoxEventType
{
    StringEvent,
    ItemEvent,
}

public enum SaverPoint
{
    Morning,
    AfterClass,
}

public enum SceanLabelType
{
    Random,
    EventDay,
    Character,
}

/// <summary>
/// The values run from 4 to 14, the same as SchoolRank, so a cast by value pairs 落榜 with N and
/// 全国重点实验中学 with Sur.
/// </summary>
public enum School
{
    落榜 = 4,
    乡镇级普通中学 = 5,
    乡镇级重点中学 = 6,
    县级普通中学 = 7,
    县级重点中学 = 8,
    市级普通中学 = 9,
    市级高级中学 = 10,
    省级普通中学 = 11,
    省级重点中学 = 12,
    全国重点中学 = 13,
    全国重点实验中学 = 14,
}

public enum SchoolRank
{
    N = 4,
    E = 5,
    D = 6,
    C = 7,
    B = 8,
    A = 9,
    S = 10,
    Sr = 11,
    Ssr = 12,
    Ur = 13,
    Sur = 14,
}

public enum SelectCourseType
{
    语文课,
    数学课,
    英语课,
    复习,
    小测验,
}

public enum SellGoodType
{
    普通出售,
    高价值出售,
}

public enum Sex
{
    男,
    女,
}

public enum ShowGameSceanInformType
{
    今日信件数量,
    今日笔记数量,
    好感度,
}

public enum StatColor
{
    红,
    绿,
    蓝,
    无,
    全,
}

public enum StatName
{
    专心致志,
    认真听课,
    听课,
    心不在焉,
    开小差,
    传字条,
    瞌睡,
    悄悄话,
    捣乱,
    趴桌子睡,
}

public enum StatType
{
    非常积极 = 2,
    积极 = 1,
    一般 = 0,
    略消极 = -1,
    消极 = -2,
    非常消极 = -3,
}

public enum StudentQualityLevel
{
    GoodQuality,
    BadQuality,
}

public enum StudentQualityType
{
    性格,
    品质,
    天赋,
    特殊,
}

public enum StudentRank
{
    SSS = 6,
    SS = 5,
    S = 4,
    A = 3,
    B = 2,
    C = 1,
}

public enum StudentTypeCategory
{
    学习积极性,
}

public enum TalkingIconType
{
    GoPlace,
    GoToFarm,
    Item,
    Character,
    Event,
    OpenLetterPanel,
    OpenStudentInfoPanel,
    Fishing,
    Npc,
    OpenNotePanel,
    EventTrigger,
    Repair,
    OpenGraduateStudentPanel,
}

public enum Temdency
{
    变好,
    变坏,
    不变,
}

public enum TimeProcess
{
    第一年第一天,
    新游戏第一天,
    新学年第一天,
    临近考试,
    考试前一天,
    临近中考,
    考试日,
    中考前一天,
    中考日,
    假期第一天,
    假期最后一天,
    假期普通日子,
    普通,
}

public enum UpdateAnimationType
{
    无永久动画,
    上下浮动,
    向右移动,
    淡入淡出,
    向上浮出,
    文字跳动,
}

public enum UpdateType
{
    强更,
    弱更,
    不更,
}

public enum WordType
{
    Myword,
    NPCWord,
    Character,
}

/// <summary>
/// The members are declared from highest to lowest value, but Enum.GetValues returns them in
/// ascending order, with 痛苦 (3) first.
/// </summary>
public enum 心情阶段
{
    快乐 = 9,
    开心 = 8,
    平静 = 7,
    压抑 = 6,
    难过 = 5,
    悲伤 = 4,
    痛苦 = 3,
}

/// <summary>
/// Each of the four course-stage enums starts with a locked member at 0, followed by four stages
/// valued 1 to 4.
/// </summary>
public enum 数学课阶段
{
    数学课未解锁,
    加减法,
    四则运算,
    应用题,
    方程式,
}

public enum 综合课阶段
{
    未解锁,
    古代史,
    世界地理,
    生物学,
    化学,
}

public enum 英语课阶段
{
    英语课未解锁,
    英语音标,
    英语单词,
    英语语法,
    综合应用,
}

public enum 语文课阶段
{
    语文课未解锁,
    古诗词,
    文言文,
    课文赏析,
    写作,
}
