/// <summary>
/// Collects the game's limits, starting amounts, costs, chances, thresholds and two name pools as
/// compile-time constants. Because they are const, each value is copied into the code that reads it
/// when that code is compiled, so code in another assembly sees a change only after it is rebuilt.
/// </summary>
public static class AllConst
{
    public const int MaxDay = 31;
    public const int 玩家初始最大体力 = 100;
    public const int 玩家初始金钱 = 500;
    /// <summary>
    /// Entries are separated by the full-width '；' and not the ASCII ';', so any split must use
    /// that character; entries have two or three characters.
    /// </summary>
    public const string StudentGirlName = "郑媛；余亿；李湾；郭佳；钟珴；郭芯；孟红；陆宁；熊君；吕翠；田君；廖炅；于爽；段蕊；钟霞；方锦；杨妆；郝虹；陆荔；郑瑞；郝红；陈嘉；汪凡；萧冉；张儿；李瑗；邱琼；谭薇；卢筠；金娉；林瑛；孟烟；田馥；吴姗；钟茗；沈月；董妍；田彩；周容；周菡；田丝；沈渺；尹蕾；汪俞；石婷；金琼；汤纯；侯芯；廖卓；邵云；曾秋；熊绣；彭姯；漕星；沈柳；阎娉；易育；何蕊；侯妶；许雨；汪静；杜盈；姜姿；龙馥；叶然；方凤；易真；邱斐；尹妙；黎霓；尹缨；周宁；曹芝；龚夏；武波；常波；侯妃；邵珠；段蓉；曾依；孔炅；吴湾；漕然；谭枝；薛彨；汪文；程真；黎菊；苏冷；蔡妍；崔育；余清；郑平；段怜；夏黄；杜彨；萧妙；高昭；贺璇；戴炅；周姝艳；沃典丽；袁怡然；田水风；庾心悦；谷嫚儿；仰奚瑶；马傲儿；甄苏迷；利晓芬；弘晓星；边叶舞；容寻文；松湘灵；蓬颜英；赖沂秀；易暄妍；贺云岚；谢清芬；宫淑琳；汪莹然；易沛雯；咸晗雨；卓洋洋；聂秀如；满明轩；芮长丽；贡乃欣；阙箫吟；茹秀丽；殳笑晴；乜千凡；索寻文；籍艳芳；羿婧文；程丽思；毛书萱；相竹月；贾秀丽；燕爰爰；秦玉环；束白筠；游寻真；翟艳玲；关倡文；常半香；车修洁；段姝瑶；寇向彤；濮惠然；郁菁茹；莘新儿；屠翠柔；司问薇；从娅芳；冯钰彤；辛初雪；家望舒；夏端敏；邓舒怀；傅慧月；郏雨寒；冀代玉；通新晴；萧欣琳；龚冰凡；贡雅诗；汪夏蓉；黎嘉玉；满秀妮；薛紫蓝；黎芷蝶；红紊文；巢新雪；厉新波；越国政；羿丽雅；任语雪；郝小春；马新晴；劳西贝；苍小萱；厍朗丽；厉文丽；蔡梦丝；邴雅蕊；薛端丽；师韵诗；束伶俐；欧问枫；田芮欣；丁芊丽；乜优扬；金书怡；邴韫素；易赛玉；贺和美；劳婧瑶；莘红丽；高牧歌；訾谷玉；厍小星；寇童童；须芷蕾；向紫安；牧吉星；从悦恺；弓巧春；羿琳竣；乌以山；边娇然；程以南；通夏蓉；衡语晨；广漾漾；乜华芝；储南蓉；蒙人萍；戈词兮；桓芬馥；蔚雪枫；任柏颜；庄春娇；后天真；郜丽霞；常幼翠；马依娜；晃金文；廖凡波；石尔岚；蒙妙春；温琇芳；慎颖初；贺梓燕；融孒凡；步虹玉；高曼蔓；晃野雪；郏英媛；易诗双；隆清秋；乌忆雪；乔文心；祖美丽；邱梦菡；朱婀娜；堵燕桦；寿半莲；阴奚瑶；易春竹；辛彩妍；乔七瑾；邓映易；戈凤婷；甘燕明；杨芸英；广平霞；蓬恨松；马乐巧；戴雨彤；步语柔；乜谷蕊；刘盼山；苍千秋；梁云露；韶寄波；游霁芸；刘凌香；弓莉娉；闻平松；师芮婷；于映雪；郁云蔚；空茹云；江依风；桂荏苒；巢尤莲；沈燕桦；慎青槐；蔚书桃；邴东玲；丁代珊；芮珊珊；池芳懿；利娜娜；阙添智；茹羽洁；尚凝安；广蕴和；梁小春；厉青筠；白端懿；汲雪柳；刘真文；桂问丝；容叶农；鱼歌玲；朱春霞；后思萱；巴微月";
    /// <summary>
    /// This list uses the same separator as StudentGirlName and holds some repeated entries, so a
    /// split yields duplicates unless they are removed.
    /// </summary>
    public const string StudentBoyName = "蔡致；毛弘；毛振；高盈；毛利；张庭；高海；程滕；江文；范德；汪碫；沈渊；邵勘；江学；余镰；康铠；苏士；杨锋；刘舷；常棠；夏永；丁一；梁澜；谭琒；萧颇；方永；丁僖；罗若；钟实；赖波；孔前；杨敬；钟蒲；范僳；韩参；卢丕；邓前；贺社；姚飚；戴震；林国；谢任；程俊；任冠；张弼；段侃；杜彬；尹会；石煜；罗伯；孙炜；谭竣；许峙；孙晸；曹绍；贾轩；钟晋；董珹；田吏；袁朕；康学；程勇；吕瀚；邓成；汪朴；刘善；郭龙；何攀；李俟；范旭；杨魏；段侃；秦勘；蔡瀚；徐言；梁濯；姜喆；漕钢；袁函；梁昪；石储；冯延；武偿；于镰；曹杰；程宇；戴阳；胡稹；蔡辅；汤仓；熊操；郝棋；叶伟；徐濮；任劻；贾先；曾延；乔祥；胡鸿轩；孟鸿才；牧风华；弓俊茂；终宏茂；黎子明；融德义；居逸春；余锐翰；那明智；毛景曜；郜建树；尚烨伟；郝宏阔；慎和硕；燕和雅；从飞鹏；钟刚毅；权永春；钭宏大；农志新；燕逸明；邹晋鹏；宁丰羽；靳斌斌；许天纵；麴俊侠；辛嘉玉；赵正德；隗明诚；马英飙；益浦泽；宁修谨；饶嘉禧；苏阳州；向欣怡；谢嘉熙；苏信瑞；满高峻；莘俊迈；弓安邦；索德运；侯茂勋；董温茂；郜阳曦；习文康；彭乐水；江滨海；羿高兴；厉阳辉；漕新觉；许博易；弓文德；充成文；顾新霁；江勇捷；松乐游；庾正信；徐文德；终英华；宋恺乐；高和顺；空敏达；孙高驰；蒙嘉佑；郏正奇；耿明远；甘飞雨；牛元明；陆高飞；养志文；辛和顺；慎阳夏；李宜修；孟乐心；赖嘉慕；蔚勇锐；古英毅；宓浩广；索文星；慕俊才；关鸿煊；蔡锐立；蒙华彩；宿阳羽；卢凯风；郜景焕；阙溥心；訾玉山；古冠宇；毋修为；庾逸春；尚冠宇；容勇男；乔修真；蔚玉宇；桂皓轩；翟玉堂；国元魁；戴明亮；师俊哲；叶展鹏；白璞瑜；甘濮存；怀晋鹏；林鸿羲；茹安和；赖经亘；何季同；厍新霁；吴兴德；弓飞白；丁意智；宿阳平；吕英才；傅嘉茂；庾明珠；祖高峯；萧高原；郏景澄；侯志勇；郭飞龙；糜景天；史高寒；益瑾瑜；钭德宇；汲和同；符晗昱；后高轩；罗晟睿；白弘深；游永望；宦乐欣；傅雨石；史承业；瞿星波；戌阳炎；步涵润；余光亮；刘嘉运；姚安歌；居嘉年；冷锐泽；傅欣然；龙阳泽；辛彭勃；贡志国；阎宏博；任和雅；那宏博；董兴安；廖勇军；叶睿广；杜温文；牛斯伯；空作人；吕嘉熙；桓才捷；乜阳晖；相天禄；弘永嘉；胡元甲；寿新立；蔡安易；糜兴腾；丁炫明；蒲文石；蔚天韵；连天罡；逯星光；屠星剑；石永新；祖彭魄；白鸿彩；张泰宁；钟德海；周英达；耿鹏赋；劳乐天；蔚凯乐；汲康德；储睿诚；祖正谊；龚嘉许；蒯恺乐；怀嘉实；薛博厚；羿学文；常睿德；董文石；冉昂雄；桓翰翮；漕嘉纳；宫永贞；国修平；蓟英豪；宰烨华；秦开霁；文阳曜；段阳泽";
    /// <summary>
    /// The three mood values here are ints on one scale: a starting anchor of 75, a top tier at 90
    /// and a gap of 10. The three values after them are float factors.
    /// </summary>
    public const int 学生初始心情锚定 = 75;
    public const int 学生一档心情 = 90;
    public const int 每档心情间隔 = 10;
    public const float 一档心情加成 = 1.2f;
    public const float 每档心情递减 = 0.1f;
    public const float 初始心情效率 = 0.3f;
    /// <summary>
    /// These recruitment chances are whole numbers (5, 10, 0), while 好事件概率, 坏事件概率 and 每日寄信概率 are
    /// fractions below 1 (0.1, 0.05, 0.15). Match any new chance to the scale of the code that
    /// reads it.
    /// </summary>
    public const float 初始招聘A学生概率 = 5f;
    public const float 初始招聘B学生概率 = 10f;
    public const float 初始招聘S学生概率 = 0f;
    public const float 单名声概率增加 = 0.08f;
    public const int 学生初始好坏事概率 = 15;
    public const int 学生肖像最大数量 = 90;
    public const int 交谈花费体力 = 10;
    public const int 补课花费体力 = 5;
    public const float 基础坦诚概率 = 0.7f;
    public const int 交谈总次数 = 3;
    public const int 每次交谈成功幸福感增加 = 3;
    public const int 每日课堂内容事件数量 = 3;
    public const int 每日课堂随机事件最小数 = 1;
    public const int 每日课堂随机事件最大数 = 3;
    public const int 每日课堂随机事件 = 2;
    public const int 少量作业收获知识 = 2;
    public const int 多量作业收获知识 = 4;
    public const int 个人最多蔬菜 = 2;
    public const int 个人最多肉类 = 1;
    public const int 全体最多蔬菜 = 9;
    public const int 全体最多肉类 = 4;
    public const int 基础厨艺增加 = 5;
    public const int 营养值最高上线 = 300;
    public const int 每单位距离消耗体力 = 4;
    public const float 临界值方差 = 10f;
    public const float 判断是否知识偏科的临界比值 = 0.2f;
    public const int 每阶段课程属性差 = 1500;
    public const int 每阶段解锁属性要求 = 700;
    public const int 初始课堂进度值 = 50;
    public const int 每级课堂进度递增 = 50;
    public const int 基础特殊早上学生事件概率 = 10;
    public const int 每次选择课堂进度提高值 = 6;
    public const int 初始知识获取值 = 6;
    /// <summary>
    /// The three costs rise by 10 each (45, 55, 65), in the same order as the CourseNum members
    /// 四节课, 六节课 and 八节课.
    /// </summary>
    public const int 四节课消耗 = 45;
    public const int 六节课消耗 = 55;
    public const int 八节课消耗 = 65;
    public const float 好事件概率 = 0.1f;
    public const float 坏事件概率 = 0.05f;
    /// <summary>
    /// MaxSemester is 3, the number of 及格线/优秀线 pairs below. MaxSemesterDay plus MaxVacationDay
    /// gives 7 + 2 = 9.
    /// </summary>
    public const int MaxSemester = 3;
    public const int MaxSemesterDay = 7;
    public const int MaxVacationDay = 2;
    /// <summary>
    /// In each pair 优秀线 is above 及格线, and both lines rise each semester: 400/1300, 1000/4000,
    /// 3200/8000.
    /// </summary>
    public const int 第一学期及格线 = 400;
    public const int 第一学期优秀线 = 1300;
    public const int 第二学期及格线 = 1000;
    public const int 第二学期优秀线 = 4000;
    public const int 第三学期及格线 = 3200;
    public const int 第三学期优秀线 = 8000;
    public const int 讲解课文考试技巧获取 = 4;
    public const int 浇水基础营养值 = 8;
    public const int 枯萎累计日 = 2;
    public const int 每次收获获取 = 2;
    public const int 种植动作初始体力消耗 = 3;
    public const int 每日营养自然增加 = 5;
    /// <summary>
    /// Both sale factors are below 1 (0.65 and 0.85) and appear in the same order as SellGoodType's
    /// 普通出售 and 高价值出售.
    /// </summary>
    public const float 正常出售价格折扣 = 0.65f;
    public const float 高出售价格折扣 = 0.85f;
    public const float 名声提高售价率 = 0.0003f;
    public const float 初始钓鱼值 = 40f;
    public const float 钓鱼随机值 = 70f;
    public const float 每日寄信概率 = 0.15f;
}
