using System.Collections.Generic;
using UnityEngine;

public class Activity
{
    public void 算了()
    {
        DialogeManeger.Instance.HideOptions();
    }
    public void 温习()
    {

        SoundManager.Instance.PlaySound("翻书", 0.8f);
        // The final true is passed on to GainPlayerPropertyExperience with the 6 points of
        // teaching experience.
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, 6, true);
        string[] info = new string[]{"嗯。。温故而知新，今天该上的内容这下记得一清二楚了。",
                                        "还好温习了一遍，有一个教学要点差点忘记了。",
                                        "好，这下准备万全了，准备去教室吧。",

                                        };
        string word = info[Random.Range(0, info.Length)];
        // Reviewing is recorded in the global time log under 看过备课案了.
        GameManager.Instance.AddGlobalTime(GlobalString.看过备课案了, 1);
        DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我");
    }
    public void 撸撸()
    {
        // This restores 10 action points and displays the change before the purse line is chosen.
        Player.Instance.ActionPointRecoverAndDisplay(10);
        SoundManager.Instance.PlaySound("猫叫", 0.5f);
        string[] info = new string[]{"哇，撸完猫猫之后感觉全身都充满了活力。",
                                        "嗯嗯嗯~毛茸茸地真好撸，感觉疲惫都消失了。",
                                        };
        string word = info[Random.Range(0, info.Length)];
        // Petting is recorded under 撸过猫了 after the reward.
        GameManager.Instance.AddGlobalTime(GlobalString.撸过猫了, 1);
        DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我");
    }
    public void 做饭自己吃()
    {
        UIPanelManager.Instantce.ShowCookingPanel(CookingMode.自己吃);
    }
    public void 做饭()
    {
        UIPanelManager.Instantce.ShowCookingPanel(CookingMode.自己吃);
    }
    public void 做饭和孩子们一起吃()
    {
        UIPanelManager.Instantce.ShowCookingPanel(CookingMode.和同学们一起吃);

    }
    public void 做零食()
    {
        UIPanelManager.Instantce.ShowMakePopCornPanel();

    }
    public void 买肉()
    {
        InventoryManager.Instance.ShowStore(InventoryLabelType.肉铺);
    }
    public void 买菜()
    {
        InventoryManager.Instance.ShowStore(InventoryLabelType.菜摊);
    }
    public void 买东西()
    {
        InventoryManager.Instance.ShowStore(InventoryLabelType.杂货店);
    }
    public void 出售蔬菜()
    {
        // The sell list is built in a fixed order: vegetables, fish, meat, then usable goods. Each
        // category query's results are copied in as returned.
        List<Inventory> sellList = new List<Inventory>();
        foreach (Inventory i in InventoryManager.Instance.GetOneTypeInventory(FarmProduceType.蔬菜))
        {
            sellList.Add(i);
        }
        foreach (Inventory i in InventoryManager.Instance.GetOneTypeInventory(FarmProduceType.鱼类))
        {
            sellList.Add(i);
        }
        foreach (Inventory i in InventoryManager.Instance.GetOneTypeInventory(FarmProduceType.肉类))
        {
            sellList.Add(i);
        }
        foreach (Inventory i in InventoryManager.Instance.GetOneTypeInventory(GoodType.可使用品))
        {
            sellList.Add(i);
        }
        InventoryManager.Instance.ShowSellStore(sellList, SellGoodType.普通出售);
    }
    public void 刘大妈聊天()
    {
        // Two of the four entries are "普通事件", so the ordinary chat happens with probability 2/4
        // and the persimmon gift with 1/4. The last "普通事件" entry adds another 1/4, giving 3/4
        // ordinary in total.
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件", };
        // The integer overload of Random.Range excludes its upper bound, so the index always stays
        // within the array.
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"害呀，这几年这上游飘来的垃圾可是越来越多了，我觉得就不该建那几个工厂。",
                                            "村子里的年轻人可越来越少了啊，大家去城里打工了。；也是这个道理，谁不愿挣多点钱呢？",
                                               "经常来钓鱼那个老张，你可要多多和他打好关系，没准能从他手里学几招钓鱼技巧。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                DialogeManeger.Instance.ShowDialogue(WordType.NPCWord, word, "刘大妈");

                break;
            case "特殊事件":
                string[] info2 = new string[]{"哈哈哈，从来没和文化人说过那么多话，咱也不知道为啥特别开心。；咱家是种果园的，家里的果子真吃不完，这些果子[玩家名]你拿去，也算是一点心意了。",
                                             "我那倒霉儿子没赶上[玩家名]来村里教书的好日子啊，早早就出去打工了。唉。；确实在这里教书也辛苦你了，这些果子你拿去，算是咱的一点心意。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                InventoryManager.Instance.GainGoodAndDisplay("柿子", 1);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "刘大妈");
                break;
        }
        // This is recorded once per call, whichever branch ran.
        GameManager.Instance.AddGlobalTime(GlobalString.和刘大妈聊天, 1);
    }
    public void 请教钓鱼()
    {
        // Four of the five entries are ordinary, so the fish gift comes up with probability 1/5.
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, 10, true);
                string[] info = new string[]{"鱼饵最重要啊，钓鱼没个好鱼饵怎么行，鱼儿都不买账咧。",
                                             "钓鱼这玩意，你得找感觉，你得清楚咬钩的是大鱼还是小鱼，这样就容易丰收咯。",
                                                "其实俺有一本钓鱼秘籍，轻易不给人家看，当然哪天高兴的话给老师瞅两眼也行。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                CharacterManager.Instance.GetCharacter("老张").GainRelationship(3);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, word, "老张");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"哎哟哎哟，和老师谈着谈着没想到竟然上了一条鱼！老师你可是俺的福星哟！；既然这条鱼和你那么有缘，就送你啦。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                // The float overload of Random.Range includes both ends, so the weight lies in
                // [0.9, 1.3] kg.
                float kg = Random.Range(0.9f, 1.3f);
                // The item name is built as "鲫鱼：" plus the weight, using the full-width colon that
                // CheckDelegateInventory splits on. The reward text below formats the same float
                // with "f2", so both show the same two-decimal weight, for example "鲫鱼：1.07".
                InventoryManager.Instance.GainFish("鲫鱼：" + kg.ToString("f2"));
                DialogeManeger.Instance.RewardStackAdd("获得一条鲫鱼，重" + kg.ToString("f2") + "Kg");
                CharacterManager.Instance.GetCharacter("老张").GainRelationship(3);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, word2, "老张");
                break;
        }
        GameManager.Instance.AddGlobalTime(GlobalString.和老张探讨钓鱼, 1);
    }
    public void 李二狗问路()
    {
        // Two of the three entries are ordinary, so the buff is granted with probability 1/3.
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":

                string[] info = new string[]{"山上的路可不好走咯，我也是跟我爷爷走了好几年才敢一个人上山啊。",
                                             "我可劝你不要随便上山，山上有山神，没有哪个外地人敢随便去打扰山神。",
                                                "山路虽然不好走，但是我们只能靠山吃山，山上的珍馐养了我们一家好几代人。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                DialogeManeger.Instance.ShowDialogue(WordType.NPCWord, word, "李二狗");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"害，看来你是执意想上山了，原来你也是个喜欢探险的人啊。；你先等等，我给你加个BUFF，这样你在山上更容易找到好东西。；（获得李二狗的BUFF，在山上探索获得好东西的概率提高了，仅限今天哦）"};
                string word2 = info2[Random.Range(0, info2.Length)];
                // 上山 checks this flag to decide which event table it draws from.
                GameManager.Instance.AddGlobalTime(GlobalString.获得李二狗BUFF, 1);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "李二狗");
                break;
        }
    }
    public void 陶老探讨学问()
    {
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"学问可没有那么那么简单咯。；凡是关于认识事物、解决问题一切知识与能力，都是学问。而教书则是门大学问。",
                                             "老人家我年轻时也是一名乡村老师啊，半辈子呕心沥血，却成就寥寥，现在也看淡了，就隐居田园了。",
                                                "你放弃城市的繁华，愿意屈身于农村教育事业，思想觉悟不错，将来你一定是能做成大学问的人。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, 10, true);
                CharacterManager.Instance.GetCharacter("陶老").GainRelationship(3);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, word, "陶老");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"哈哈哈，咱爷两站在这谈也累了，干脆进屋里一边喝茶，一边慢慢谈。岂不乐哉？"};
                string word2 = info2[Random.Range(0, info2.Length)];

                // The tea scene is chained through callbacks. The relationship, action point and
                // dialogue rewards are applied only once the long activity completes, not when
                // this method returns.
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, word2, "陶老", () =>
                {
                    UIPanelManager.Instantce.VeryLongTimeActivity(null, null, () =>
                    {
                        CharacterManager.Instance.GetCharacter("陶老").GainRelationship(5);
                        Player.Instance.ActionPointRecoverAndDisplay(20);
                        DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "不仅和陶老在屋里喝了点茶，还吃了点小菜，真是有点小满足呢哈哈", "我");
                    });
                });
                break;
        }
        // This runs straight away, before the chained tea scene has finished.
        GameManager.Instance.AddGlobalTime(GlobalString.和隐士探讨学问, 1);
    }
    public void 上山()
    {
        // This seven-entry table is drawn from only when the 李二狗 buff has been recorded. Otherwise
        // the five-entry table below is used.
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "特殊事件", "普通事件", "普通事件", "超特殊事件" };
        string[] eventType2 = new string[] { "普通事件", "普通事件", "特殊事件", "特殊事件", "超特殊事件" };
        string type = eventType2[Random.Range(0, eventType2.Length)];
        if (GameManager.Instance.CheckGlobalTime(GlobalString.获得李二狗BUFF, 1))
        {
            type = eventType[Random.Range(0, eventType.Length)];
        }
        // This is filled in by the switch and read later inside the callback. The item is granted
        // immediately, but the text appears only after the long activity finishes.
        string Content = "";
        switch (type)
        {
            case "普通事件":
                string[] info = new string[] { "野草莓", "蘑菇", "木耳", "紫苏", "辣椒" };
                string p1 = info[Random.Range(0, info.Length)];
                InventoryManager.Instance.GainGoodAndDisplay(p1, 1);

                string[] info2 = new string[]{"山上的路可太难走了，走得腿都快断了却没发现什么好东西，看来今天运气不太行。。。",
                                             "运气好差啊，今天上山感觉没看到啥好东西，只发现了一些很常见的。",
                                                "这次没找到啥好东西，山路那么难走，真不知道那些人是怎么靠山吃山的。"
                                            };
                Content = info2[Random.Range(0, info2.Length)];
                break;
            case "特殊事件":
                string[] info3 = new string[] { "竹笋", "野生菌", "野葡萄" };
                string p2 = info3[Random.Range(0, info3.Length)];
                InventoryManager.Instance.GainGoodAndDisplay(p2, 1);
                string[] info4 = new string[]{"今天在山上还是有些发现的，找到了不少好东西。",
                                             "呼，累死我了，不过山里好东西真多啊，怪不得说靠山吃山。这次真是收获满满。"
                                            };
                Content = info4[Random.Range(0, info4.Length)];
                break;
            case "超特殊事件":
                string[] info5 = new string[] { "松茸", "蜂蜜" };
                string p3 = info5[Random.Range(0, info5.Length)];
                InventoryManager.Instance.GainGoodAndDisplay(p3, 1);
                string[] info6 = new string[]{"哈哈哈，今天在山上可是有大发现呢，真是踏破铁鞋无觅处，得来全不费工夫。",
                                             "今天运气也太好了吧，没想到居然能在山上找到那么好的东西，不知道二狗会不会羡慕死我哈哈哈。"
                                            };
                Content = info6[Random.Range(0, info6.Length)];

                break;
        }
        // The dialogue runs in the completion callback, so the player sees the result text after
        // the time-passing activity.
        UIPanelManager.Instantce.VeryLongTimeActivity(null, null, () =>
        {
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, Content, "我");

        });
    }
    public void 何厂长抱怨()
    {
        // Three of the four entries are ordinary, so the notebook gift comes with probability 1/4.
        string[] eventType = new string[] { "普通事件", "普通事件", "普通事件", "特殊事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":

                string[] info = new string[]{"虽然我从城里回来办厂这几年来没赚几个钱，家里还是吃了上顿没下顿。；但是至少我手下的工人们过上了比以前好的日子，也算是不后悔吧。",
                                             "就是苦了老婆和孩子啊，现在我的奋斗目标就是努力赚钱，争取家里顿顿有荤菜。",
                                                "对了对了，既然你是老师，那肯定要用好多作业本，试卷啥的对吧。以后记得多多光顾我们印刷厂哦。；当然，如果愿意投资我们，那就更加好啦~~！"
                                            };
                string word = info[Random.Range(0, info.Length)];

                DialogeManeger.Instance.ShowDialogue(WordType.NPCWord, word, "何厂长");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"我想起来了，今天好像多印了一批作业本，反正留着也是没用，就全捐给你们学校了吧，也算是咱们的一点小心意。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                // Two 作业本 are granted before the dialogue is shown, so they appear in that
                // dialogue's reward display.
                InventoryManager.Instance.GainGoodAndDisplay("作业本", 2);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "何厂长");
                break;
        }
        GameManager.Instance.AddGlobalTime(GlobalString.听厂长抱怨, 1);
    }
    public void 和小芳一起玩()
    {
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"多和小朋友玩玩也好啊，可以保持一颗童心。而且感觉自己更加会和孩子相处了。。。",
                                             "为什么小孩子就那么有精力呢。。。陪孩子真是一个体力活。",
                                                "和小孩子说话得更加照护对方的感受，要当一个引导者而不是扰乱者。嗯嗯，学到了学到了。。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                // The opening line is the same for both branches. The picked reflection text is
                // captured by the nested callback and shown only after the activity.
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "嗯嗯！太好啦，可以和大哥哥玩。", "何小芳", () =>
                  {
                      UIPanelManager.Instantce.VeryLongTimeActivity(() =>
                      {
                          SoundManager.Instance.PlaySound("小女孩笑", 0.5f);
                      }, null, () =>
                          {
                              // Teaching experience is granted only on completion of the activity,
                              // not when the method is called.
                              Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, 20, true);
                              DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我");
                          });
                  });
                break;
            case "特殊事件":
                string[] info2 = new string[]{"哈哈哈，好开心，大哥哥我好喜欢你。；对了，我偷偷给大哥哥一个东西，这是我上次在大房子里发现的哦。；别告诉我爸爸哦，这是我们两的秘密。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "嗯嗯！太好啦，可以和大哥哥玩。", "何小芳", () =>
                {
                    UIPanelManager.Instantce.VeryLongTimeActivity(() =>
                    {
                        SoundManager.Instance.PlaySound("小女孩笑", 0.5f);
                    }, null, () =>
                        {
                            InventoryManager.Instance.GainGoodAndDisplay("进阶试卷", 1);
                            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "何小芳");
                        });
                });
                break;
        }
        // This is recorded immediately, while the play session is still pending in its callbacks.
        GameManager.Instance.AddGlobalTime(GlobalString.和小芳玩, 1);
    }
    public void 帮忙卸货()
    {
        // The 90 money is paid only in the completion callback. The global record on the next
        // statement is written at once.
        UIPanelManager.Instantce.VeryLongTimeActivity(null, null, () =>
        {
            Player.Instance.GainMoneyAndDisplay(90);
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "哦，那么快就搬好啦，辛苦你啦，这是你的报酬。", "工人");
        });
        GameManager.Instance.AddGlobalTime(GlobalString.帮忙卸货, 1);
    }
    public void 印刷厂买东西()
    {
        InventoryManager.Instance.ShowStore(InventoryLabelType.印刷厂);
    }
    public void 喝茶()
    {
        // The tea scene plays, and 喝茶 is recorded, only when this check passes. The else branch
        // neither records anything nor plays the scene.
        if (GameManager.Instance.CheckGlobalTime(GlobalString.喝茶, 1))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.NPCWord, "随便坐呵呵，马上就给老师上茶来哈。", "陈奶奶", () =>
            {
                UIPanelManager.Instantce.VeryLongTimeActivity(() =>
                {
                    SoundManager.Instance.PlaySound("喝茶", 0.5f);
                }, null, () =>
                {
                    Player.Instance.ActionPointRecoverAndDisplay(15);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "喝了杯茶感觉全身上下都暖暖的， 那么差不多休息够了，该去干点其他事情了。", "我");
                });
            });
            // This is written right after queuing the scene, not after the scene ends.
            GameManager.Instance.AddGlobalTime(GlobalString.喝茶, 1);
        }
        else
        {
            Player.Instance.GainMoneyAndSound(8);
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "刚刚才喝过茶呢，肚子全是水，先去干点其它的吧。", "我");
        }
    }
    public void 陈奶奶谈心()
    {
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"我那几个儿女啊，都在外面打工，结果其实也赚不了几个钱，我多想他们多回来陪陪我啊。",
                                             "时代在发展啊，年轻人待在农村里也没啥前途。大家都想去村外的世界闯荡。这也是大势所趋吧。",
                                                "我听说河上游有一个傻瓜，本来是城里的大学哟，前途一片光明，偏偏要来这个穷地方办厂。；结果现在听说那个厂也是半死不活。唉，真是傻瓜。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word, "陈奶奶");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"真是好久没和年轻人讲那么多话了呵呵，[玩家名]真是好人啊，愿意陪我这么个老太婆聊那么多。。",
                                             };
                string word2 = info2[Random.Range(0, info2.Length)];
                // The 5 fame is granted only in the rarer branch, at 1/4 probability.
                Player.Instance.GainFameAndDisplay(5);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "陈奶奶");
                break;
        }
        GameManager.Instance.AddGlobalTime(GlobalString.和陈奶奶聊天, 1);
    }
    public void 农民交谈()
    {
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"告诉你啊，种菜后要趁着种子还没发芽，立马就施肥，这时候效果是最好的。不过如果你不会施肥那就没办法了。",
                                             "肥料也有贵的和便宜的，如果你钱不多，种的东西成熟期不长，那还是用便宜的肥料就够了。",
                                                "最贵的肥料肯定用于成熟期最长的那些作物，这样才能完全发挥肥料的价值嘛。。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, 10, true);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word, "农民");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"对了，我这里有一些之前剩下的肥料，我现在已经用其它品牌的了，用不上了。；反正我留着也没用，干脆就送给你吧。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                // Five units of the fertilizer are granted in the 1/4 special branch.
                InventoryManager.Instance.GainGoodAndDisplay("史丹利", 5);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, word2, "农民");
                break;
        }
        GameManager.Instance.AddGlobalTime(GlobalString.和路人农民交谈, 1);
    }
    public void 购买二手车()
    {
        // A positive 地图移动消耗 value selects the "already own a bike" reply. Otherwise the
        // collectible is granted and "拥有二手车了" is added to 开启功能记录.
        if (Player.Instance.buffValue.地图移动消耗 > 0)
        {
            Player.Instance.GainMoneyAndSound(400);
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "害，你不是有一辆新的凤凰牌自行车了嘛，还来这欺骗我感情啊。；（已经拥有凤凰自行车，无法再购买）", "修车人");
        }
        else
        {
            InventoryManager.Instance.GainColection("老旧自行车");
            Player.Instance.buffValue.开启功能记录.Add("拥有二手车了");
            // The event box text pulls the collectible's description from InventoryManager, so
            // that description must exist under the exact name "老旧自行车".
            DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "获得了收藏品：\n老旧自行车：" + InventoryManager.Instance.GetGoodDescript("老旧自行车")));
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "哈哈哈，真是太好了，来来来。从此这部车就归你啦。真是解脱啊。", "修车人");
        }
    }
    public void 懒虫()
    {
        DialogeManeger.Instance.ShowDialogue(WordType.NPCWord, "对啊，我也觉得。", "修车人");
    }
    public void 老农请教种植()
    {
        // Three of the four entries are ordinary. The special frog chase has probability 1/4.
        string[] eventType = new string[] { "普通事件", "普通事件", "特殊事件", "普通事件" };
        string type = eventType[Random.Range(0, eventType.Length)];
        switch (type)
        {
            case "普通事件":
                string[] info = new string[]{"菜要长得好，肥料是最重要的啊，肥料不止能让菜长得快，还可能有更多收获。",
                                             "如果天天浇水那肯定能让蔬菜长得更快，但是估计老师不会有那么多时间打理菜园啦。；不浇水也无所谓，无非就是长得慢点罢了。",
                                                "一开始要从简单，周期短的菜种起啊，千万别异想天开去种那些难种的菜。；虽然菜再难种也不会枯萎，但是水平不到家，菜长得慢，那不是浪费时间嘛。",
                                             "种菜是很花时间的一件事情啊，如果平日里时间不多就别种那么多了。；种下地后又没时间打理，那不是得不偿失嘛。",
                                                "当然，如果多花时间打理菜地，那种菜水平自然提高得快得多。；水平提高后就可以去种更难种的菜，然后赚的自然也多了嘛。",
                    "还有一个秘诀啊，听说市场收菜的那个啊明，平时虽然抠门。但是如果你名声不错的话，他收购的价格也会更高哈哈。"
                                            };
                string word = info[Random.Range(0, info.Length)];
                Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, 10, true);
                // This applies to the character registered as "老农", so that name must exist in
                // CharacterManager.
                CharacterManager.Instance.GetCharacter("老农").GainRelationship(3);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, word, "老农");
                break;
            case "特殊事件":
                string[] info2 = new string[]{"种植的技巧其实咱跟你说的也差不多了，还有的话就是。。。；等等，快看，那里有只田鸡，快抓住它。"};
                string word2 = info2[Random.Range(0, info2.Length)];
                // In this branch the frog reward is nested inside the dialogue callback and then
                // the activity callback. Nothing is granted until both have finished.
                DialogeManeger.Instance.ShowDialogue(WordType.Character, word2, "老农", () =>
                {
                    UIPanelManager.Instantce.VeryLongTimeActivity(null, null, () =>
                    {
                        InventoryManager.Instance.GainGoodAndDisplay("田鸡", 2);
                        DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "呼~折腾了好久，终于是抓到这只田鸡了，看来今晚可以加个餐哈哈", "我");
                    });

                });
                break;
        }
        GameManager.Instance.AddGlobalTime(GlobalString.农伯伯请教种植, 1);


    }
    public void 刘大妈给鱼()
    {
        // Every delegate entry for this character is handled. If several match, each one runs its
        // own inventory check and dialogue.
        foreach (var v in CharacterManager.Instance.TodayDelegate)
        {
            if (v.CharacterName == "刘大妈")
            {
                // CheckDelegateInventory removes the needed goods as a side effect, so the reward
                // below is given only after payment.
                if (CheckDelegateInventory(v.Need))
                {
                    int persimmonCount = 0;
                    // Need is "name：count". Only the name part decides the persimmon count: 禾花鱼
                    // gives 1, 鲫鱼 gives 2, 鲈鱼 gives 3, and any other name gives 0.
                    switch (v.Need.Split('：')[0])
                    {
                        case "禾花鱼":
                            persimmonCount = 1;
                            break;
                        case "鲫鱼":
                            persimmonCount = 2;
                            break;
                        case "鲈鱼":
                            persimmonCount = 3;
                            break;
                    }
                    // The displayed loss uses NeedStr, while the actual removal used Need.
                    DialogeManeger.Instance.RewardStackAdd("失去" + v.NeedStr);
                    InventoryManager.Instance.GainGoodAndDisplay("柿子", persimmonCount);

                    Player.Instance.GainFameAndDisplay(5);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "哎哟，真是怪新鲜的鱼呢！；来来，不会白拿你的鱼，这些柿子果都是自家种的，拿去！", "刘大妈");
                    // Completing the request records the same global entry as an ordinary chat
                    // with 刘大妈.
                    GameManager.Instance.AddGlobalTime(GlobalString.和刘大妈聊天, 1);
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像身上没有刘大妈想要的东西啊。", "我");
                }
            }
        }
    }
    public void 老张给鱼饵()
    {
        foreach (var v in CharacterManager.Instance.TodayDelegate)
        {
            if (v.CharacterName == "老张")
            {
                // Goods are taken inside the check. The 80 money and 8 relationship points follow
                // only on success.
                if (CheckDelegateInventory(v.Need))
                {
                    DialogeManeger.Instance.RewardStackAdd("失去" + v.NeedStr);
                    Player.Instance.GainMoneyAndDisplay(80);

                    Player.Instance.GainFameAndDisplay(5);
                    CharacterManager.Instance.GetCharacter("老张").GainRelationship(8);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, "哈哈哈，老师果然不会让俺失望，这些钱你拿去！就当作跑路费了。；放心，老张我一个钟就能赚回来这些。", "老张");
                    // This shares the global entry with 请教钓鱼.
                    GameManager.Instance.AddGlobalTime(GlobalString.和老张探讨钓鱼, 1);
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像身上没有老张想要的东西啊。", "我");
                }
            }
        }
    }
    public void 陶老给肉()
    {
        foreach (var v in CharacterManager.Instance.TodayDelegate)
        {
            if (v.CharacterName == "陶老")
            {
                if (CheckDelegateInventory(v.Need))
                {
                    DialogeManeger.Instance.RewardStackAdd("失去" + v.NeedStr);

                    Player.Instance.GainFameAndDisplay(15);
                    CharacterManager.Instance.GetCharacter("陶老").GainRelationship(8);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, "哈哈，这些新鲜的肉真是娇艳欲滴啊，看得老人家我可是直流口水咯。", "陶老");
                    // This shares the global entry with 陶老探讨学问.
                    GameManager.Instance.AddGlobalTime(GlobalString.和隐士探讨学问, 1);
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像身上没有" + v.CharacterName + "想要的东西啊。", "我");
                }
            }
        }
    }
    public void 何厂长帮忙()
    {
        // The rewards are paid in the completion callback. The global record on the last line is
        // written immediately.
        UIPanelManager.Instantce.VeryLongTimeActivity(() =>
        {
            SoundManager.Instance.PlaySound("工厂", 0.5f);
        }, null, () =>
         {
             Player.Instance.GainFameAndDisplay(5);
             Player.Instance.GainMoneyAndDisplay(140);
             DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "太好了太好了，真是谢谢你啊，不知道今天没有你我们这订单该怎么办。。。；对了，这是你的报酬，虽然钱不多哈哈。。。", "何厂长");
         });
        // This shares the global entry with 何厂长抱怨.
        GameManager.Instance.AddGlobalTime(GlobalString.听厂长抱怨, 1);
    }
    public void 陈奶奶帮忙()
    {
        UIPanelManager.Instantce.VeryLongTimeActivity(() =>
        {
            SoundManager.Instance.PlaySound("小男孩笑", 0.5f);
        }, null, () =>
         {
             Player.Instance.GainFameAndDisplay(5);
             InventoryManager.Instance.GainGoodAndDisplay("腊肉", 1);
             DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "真是辛苦你啦，好久没有见孙子那么开心了，，真不愧是老师啊哈哈哈。；哎呀真是不知道怎么谢你呢。。。我想想看啊。。；对了，家里有好多老腊肉，我那孙子不爱吃，就送给你吧。", "陈奶奶");
         });
        // This shares the global entry with 陈奶奶谈心.
        GameManager.Instance.AddGlobalTime(GlobalString.和陈奶奶聊天, 1);
    }
    public void 卖给肥波()
    {
        foreach (var v in CharacterManager.Instance.TodayDelegate)
        {
            if (v.CharacterName == "肥波")
            {
                if (CheckDelegateInventory(v.Need))
                {
                    // needs[0] is the good's name and needs[1] its count. The count must parse as
                    // an integer, and the good must be known to GetGood.
                    string[] needs = v.Need.Split('：');
                    // The full value is unit price times count. For example, a Price of 12 with a
                    // count of 3 gives 36.
                    int price = InventoryManager.Instance.GetGood(needs[0]).Price * int.Parse(needs[1]);
                    DialogeManeger.Instance.RewardStackAdd("失去" + v.NeedStr);
                    // The payout is 80% of that value. The cast truncates toward zero, so 36 gives
                    // 28.8, which becomes 28.
                    Player.Instance.GainMoneyAndDisplay((int)(price * 0.8f));

                    Player.Instance.GainFameAndDisplay(5);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.NPCWord, "啊哈哈，这些用啦喂俺养的那些牲畜绰绰有余啦，来，这些钱你拿去，俺肥波可是全村最大方的！", "肥波");
                    // This records that 肥波 has been helped. It is written only on a successful
                    // sale.
                    GameManager.Instance.AddGlobalTime(GlobalString.已经帮过肥波了, 1);
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像身上没有" + v.CharacterName + "想要的东西啊。", "我");
                }
            }
        }
    }
    public void 老农帮忙()
    {
        UIPanelManager.Instantce.VeryLongTimeActivity(() =>
        {
            SoundManager.Instance.PlaySound("铲除", 0.5f);
        }, null, () =>
        {
            Player.Instance.GainFameAndDisplay(5);
            InventoryManager.Instance.GainGoodAndDisplay("白菜", 4);
            CharacterManager.Instance.GetCharacter("老农").GainRelationship(8);
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, "真是太感谢了啊，今天是个大丰收的日子哈哈。；来，这些菜你带回家去，毕竟也不能让你一天白忙活。", "老农");

        });
        // This shares the global entry with 老农请教种植.
        GameManager.Instance.AddGlobalTime(GlobalString.农伯伯请教种植, 1);
    }
    public void 李二狗给口粮()
    {
        foreach (var v in CharacterManager.Instance.TodayDelegate)
        {
            if (v.CharacterName == "李二狗")
            {
                if (CheckDelegateInventory(v.Need))
                {
                    // Only 柿子 and 野草莓 requests give a bonus item, each as 2 of a random pick. Any
                    // other need gives fame but no item.
                    switch (v.Need.Split('：')[0])
                    {
                        case "柿子":
                            string[] specialAward = { "野生菌", "竹笋", "山猪肉" };
                            string spename = specialAward[Random.Range(0, specialAward.Length)];
                            InventoryManager.Instance.GainGoodAndDisplay(spename, 2);
                            break;
                        case "野草莓":
                            string[] specialAward2 = { "蘑菇", "木耳" };
                            string spename2 = specialAward2[Random.Range(0, specialAward2.Length)];
                            InventoryManager.Instance.GainGoodAndDisplay(spename2, 2);
                            break;
                    }
                    DialogeManeger.Instance.RewardStackAdd("失去" + v.NeedStr);

                    Player.Instance.GainFameAndDisplay(5);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Character, "吧唧吧唧，可太好吃了，果然肚子饿了吃啥都是美味。；对了，为了感谢你，我这里有一些今天山上的收获。就送给你了", "李二狗");
                    GameManager.Instance.AddGlobalTime(GlobalString.和李二狗聊天, 1);
                }
                else
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像身上没有" + v.CharacterName + "想要的东西啊。", "我");
                }
            }
        }
    }
    /// <summary>
    /// Need must have the form "name：count" with a full-width colon and an integer count. If the
    /// colon is missing, needs[1] is out of range; if the count is not an integer, int.Parse
    /// throws.
    /// </summary>
    bool CheckDelegateInventory(string Need)
    {
        string[] needs = Need.Split('：');
        // The first single stack that holds enough is used. Amounts spread across several stacks
        // of the same good are not combined.
        foreach (var v in InventoryManager.Instance.MyInventoryList)
        {
            if (v.GetGoodName() == needs[0] && v.Amout >= int.Parse(needs[1]))
            {
                // The inventory is modified here, and the method returns at once after removing,
                // which is why the list is never iterated after the change.
                InventoryManager.Instance.LoseGood(v, int.Parse(needs[1]));
                return true;
            }
        }
        // On failure, nothing is removed.
        return false;
    }
    public void 增进感情()
    {
        // This is the character the dialogue manager marks as currently chatting. It is
        // dereferenced without a check.
        Character cha = DialogeManeger.Instance.CurrentChattingCha;
        // The upgrade runs only when IsFettersUpgrade allows it. Otherwise the player is told the
        // fame needed for the next fetter level.
        if (cha.CharacterFetters.IsFettersUpgrade())
        {
            cha.CharacterFetters.FettersUpgrade();
        }
        else
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，我也不知道为啥，反正需要名声大于" + cha.CharacterFetters.GetNextFetterFameNeed().ToString() + "才能做这件事。", "我");
        }
    }

}
