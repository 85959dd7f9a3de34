/*
 * Drives a floating on-screen button for a random foraging event. Update bobs the button up and
 * down. If GameSceanManager holds no record for the button, CheckTodayStat rolls whether it
 * appears, adds a RandomEventInfo to randomEventBtnList, and reuses that record on later checks.
 * ClickThis dispatches on the chosen event string to one of eleven event methods, and each opens a
 * two-choice dialogue. Taking the first choice sets the record's IsAccurate flag, grants the item
 * and hides the button, so later checks keep it hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomEventBtn : MonoBehaviour
{
    /// <summary>
    /// Distance per frame, not scaled by Time.deltaTime, so the bob height depends on frame rate:
    /// at 60 fps a 0.3 s half-period is about 18 frames, roughly 0.054 units.
    /// </summary>
    float floattingSpeed = 0.003f;//UI浮动速度
    float time = 0;//时间计时器
    float floattingPeriod = 0.3f;//浮动周期
    /// <summary>
    /// Current bob direction, reversed by Update each time the timer reaches floattingPeriod.
    /// </summary>
    bool isUP = true;
    /// <summary>
    /// Pool that DeterminTodayEvent draws from. It needs at least one entry, and only entries
    /// spelled exactly like the strings ClickThis compares against lead to an event.
    /// </summary>
    public string[] RandomEventContent;
    /// <summary>
    /// Compared with Random.value in CheckTodayStat: 0.25 shows the button on about a quarter of
    /// fresh rolls, and 0 never shows it.
    /// </summary>
    public float AppearRate;//每日出现几率
    /// <summary>
    /// Stored as the first argument of every RandomEventInfo this button creates.
    /// </summary>
    public string EventName;

    /// <summary>
    /// Holds the same eleven event strings that ClickThis branches on.
    /// </summary>
    string[] allRandomEvent = {"发现野草莓", "发现蚯蚓", "发现木材", "发现枇杷", "发现柿子", "发现枸杞", "发现蘑菇", "发现竹笋", "发现紫苏", "发现田鸡", "发现泥鳅"};
    /// <summary>
    /// Set by DeterminTodayEvent or copied from a stored record, then read by ClickThis to choose
    /// the event method.
    /// </summary>
    string todayRandomEvent;
    /// <summary>
    /// Moves one fixed step per frame in the current direction. Resetting time to 0 drops any
    /// overshoot, so each half-period lasts slightly more than 0.3 s.
    /// </summary>
    private void Update()
    {
        if (isUP)
        {
            transform.Translate(Vector2.up * floattingSpeed);
        }
        else
        {
            transform.Translate(Vector2.down * floattingSpeed);
        }

        time += Time.deltaTime;
        if (time >= floattingPeriod)
        {
            time = 0;
            isUP = !isUP;
        }

    }

    /// <summary>
    /// Set to true at every CheckTodayStat and when the player picks "算了" in any event dialogue.
    /// </summary>
    bool isReadyToClick;

    /// <summary>
    /// With a stored record, the button shows only when IsAppear is true and IsAccurate is false,
    /// and today's event comes from the record. Without a record, it rolls against AppearRate,
    /// picks an event either way and stores a new record. A repeat call then reuses that outcome
    /// instead of rolling again.
    /// </summary>
    public void CheckTodayStat()
    {
        isReadyToClick = true;
        if (GameSceanManager.Instance.ContainRandomEvenInfo(this))
        {
            RandomEventInfo randomEvenInfo = GameSceanManager.Instance.GetRandomEvenInfo(this);
            if (randomEvenInfo.IsAppear)
            {
                gameObject.SetActive(true);
                todayRandomEvent = randomEvenInfo.TodayRandomEvent;
                // IsAccurate is set once the player takes the reward, so a collected event stays
                // hidden whenever this record is restored.
                if (randomEvenInfo.IsAccurate)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            
            // Random.value lies in [0,1]. With AppearRate 0.3, a roll of 0.12 shows the button
            // here, while a roll of 0.5 takes the hidden branch below.
            if (Random.value < AppearRate)
            {
                // An event is picked even when the button will be hidden, so every stored record
                // carries an event string.
                DeterminTodayEvent();
                // The two branches differ only in the last constructor argument: true here, false
                // in the hidden branch.
                RandomEventInfo randomEvent = new RandomEventInfo(EventName,todayRandomEvent,false,true);
                GameSceanManager.Instance.randomEventBtnList.Add(randomEvent);
                gameObject.SetActive(true);
            }
            else
            {
                DeterminTodayEvent();
                RandomEventInfo randomEvent = new RandomEventInfo(EventName,todayRandomEvent,false,false);
                GameSceanManager.Instance.randomEventBtnList.Add(randomEvent);
                gameObject.SetActive(false);
            }
        }
    }

    void DeterminTodayEvent()
    {
        // Int Random.Range excludes the upper bound, so 4 entries give an index of 0 to 3. An
        // empty array yields index 0 and the lookup throws.
        todayRandomEvent = RandomEventContent[Random.Range(0,RandomEventContent.Length)];
        
    }

    public void ClickThis()
    {
        // Checks the eleven strings in order and calls the matching method. A null or unmatched
        // value does nothing.
        if (todayRandomEvent == "发现野草莓")
        {
            发现野草莓();
        }
        else if (todayRandomEvent == "发现蚯蚓")
        {
            发现蚯蚓();
        }
        else if (todayRandomEvent == "发现木材")
        {
            发现木材();
        }
        else if (todayRandomEvent == "发现枇杷")
        {
            发现枇杷();
        }
        else if (todayRandomEvent == "发现柿子")
        {
            发现柿子();
        }
        else if (todayRandomEvent == "发现枸杞")
        {
            发现枸杞();
        }
        else if (todayRandomEvent == "发现蘑菇")
        {
            发现蘑菇();
        }
        else if (todayRandomEvent == "发现竹笋")
        {
            发现竹笋();
        }
        else if (todayRandomEvent == "发现紫苏")
        {
            发现紫苏();
        }
        else if (todayRandomEvent == "发现田鸡")
        {
            发现田鸡();
        }
        else if (todayRandomEvent == "发现泥鳅")
        {
            发现泥鳅();
        }
    }

    //获得随机采摘物品
    void 发现野草莓()
    {
        // Builds the two choices for ShowDialogueAndCenterOption. The first collects the item. The
        // second only sets isReadyToClick and leaves the record alone, so the button stays visible
        // and can be clicked again.
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("摘",5, 0, () =>
        {
            // The record is fetched when the choice is made, not when the dialogue opens.
            // IsAccurate is set on it, so CheckTodayStat hides this button from then on.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("采摘",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("野草莓", 1);
            string[] words ={"哇，好鲜艳的野草莓啊，肯定很甜吧！",
            "这次把熟的都摘下来了，下次可以再来看看有没有。",
            "新鲜的野草莓，娇艳欲滴好诱人啊。"};
            // Int Random.Range(0, 3) picks index 0, 1 or 2 with equal chance.
            string word= words[Random.Range(0, words.Length)];
            // The button is hidden only in this callback, after the reward dialogue finishes;
            // until then it stays active.
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            }); 
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了",0, 0, () =>
        {
            isReadyToClick =true;
        } );

        options.Add(option1);
        options.Add(option2);
        // The prompt shows at once; the callbacks above run only when the player picks a choice.
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "咦，发现路边有一些野草莓，要摘吗？", "我", options);
    }

    void 发现蚯蚓()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("挖蚯蚓",5, 0, () =>
        {
            // Sets IsAccurate straight on the fetched record and plays "铲除" rather than the "采摘"
            // used for berries.
            GameSceanManager.Instance.GetRandomEvenInfo(this).IsAccurate = true;
            SoundManager.Instance.PlaySound("铲除",0.5f);
            InventoryManager.Instance.GainGoodAndDisplay("蚯蚓", 1);
            string[] words ={"额，蚯蚓有点恶心啊。",
            "把蚯蚓装进盒子里，下次钓鱼的时候就可以用了。", "下次钓鱼还是去买鱼饵吧，蚯蚓真是有点恶心。。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "呀，发现泥土里有一只蚯蚓在蠕动。。。；可以挖来当鱼饵，要挖吗。", "我", options);
    }

    void 发现木材()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("收集",10, 0, () =>
        {
            GameSceanManager.Instance.GetRandomEvenInfo(this).IsAccurate = true;
            // Int Random.Range excludes 5, so 2, 3 or 4 木材 is granted. This is the only event here
            // that grants more than one item and the only one that plays no sound.
            int randomMount = Random.Range(2,5);
            InventoryManager.Instance.GainGoodAndDisplay("木材", randomMount);
            string[] words ={"木材还是得多收集啊，又可以当柴火，又可以用来修葺。",
            "呼，这捆木材不少了，可累到我了。","希望这些木材做饭的时候用的上。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "嗯，这里好像有一些木材可以收集来着。", "我", options);
    }

    void 发现枇杷()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("摘", 10, 0, () =>
        {
            // Same flow as 发现野草莓, granting one "枇杷" with the "采摘" sound; the option passes 10
            // where the berry option passes 5.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("采摘",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("枇杷", 1);
            string[] words ={"爬枇杷树可不简单，还好我身手敏捷着。",
            "看这枇杷黄澄澄的，感觉都开始口舌生津了。","这枇杷也能在市场卖个好价钱，吃不完就拿去卖了也好。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "哟，那不是枇杷树嘛，树上好多枇杷熟了，好想把他们摘下来啊。", "我", options);
    }

    void 发现柿子()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("摘", 10, 0, () =>
        {
            // Grants one "柿子" with the "采摘" sound; the three follow-up lines are chosen at random
            // as in the other events.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("采摘",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("柿子", 1);
            string[] words ={"好饱满的柿子啊，放在外头晒两天更甜更好吃。",
            "差点从树上摔下来。。。下次爬树得小心点了。。",
            "柿子挺值钱的，要不把摘下来这些拿去卖吧。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "这里有颗柿子树啊，看着好像有几个柿子熟了。", "我", options);
    }

    void 发现枸杞()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("采集", 10, 0, () =>
        {
            // Grants one "枸杞"; the record is marked before the item is added, as in the other
            // collect options.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("采摘",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("枸杞", 1);
            string[] words ={"枸杞拿来煲汤最好了，特别养生。",
            "采了好多枸杞，下次做饭可以加进去。",
            "嗯，今天就采这些吧，下次如果还能见着再说了。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "这些红点点不是枸杞嘛，今天运气不错啊。", "我", options);
    }

    void 发现蘑菇()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("采摘",5, 0, () =>
        {
            // Grants one "蘑菇" but plays "铲除", like the earthworm and bamboo shoot events.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("铲除",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("蘑菇", 1);
            string[] words ={"这蘑菇是全黑的，应该不会有毒吧？",
            "好大只的蘑菇，看来今天的伙食不愁了。",
            "摘蘑菇好开心啊，可能是因为轻松吧，人人都想不劳而获不是吗。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "哇，那里好像有几株蘑菇，最喜欢吃蘑菇了，运气真好。", "我", options);
    }

    void 发现竹笋()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("采摘", 15, 0, () =>
        {
            // Grants one "竹笋" with "铲除"; 15 is the largest second constructor argument among these
            // events.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("铲除",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("竹笋", 1);
            string[] words ={"割竹笋可真累啊，但是想到人家那么好吃，累就累吧。",
            "竹笋估计是在野外能发现的营养最丰富的植物了，找到一棵不容易啊。",
            "那么棒的野生竹笋，应该也能卖个好价钱吧，吃不完就拿去卖了吧。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "发现一只刚刚冒头的竹笋，哈哈，今天出来有大收获呢。", "我", options);
    }

    void 发现紫苏()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("采摘",5, 0, () =>
        {
            // Grants one "紫苏" with the "采摘" sound.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("采摘",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("紫苏", 1);
            string[] words ={"嗯~~~好香的味道，能和石螺一起炒就最棒了。",
            "下次做菜加点紫苏，也别有一番风味呢。",
            "虽然紫苏没什么营养，但是可以用它来简单调味。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "这里有一柱紫苏，隐藏在草丛里还是被我发现了哈哈。", "我", options);
    }

    void 发现田鸡()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("抓",10, 0, () =>
        {
            // Grants one "田鸡" and reuses the "钓上鱼了" sound, as does 发现泥鳅.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("钓上鱼了",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("田鸡", 1);
            string[] words ={"哈哈，今晚的荤菜有着落了。",
            "要说田鸡的话，和紫苏一起才是绝配呢。",
            "呼，花了好大的力气才抓到。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "哎，田里好像有一只田鸡，我应该没看错吧。", "我", options);
    }

        void 发现泥鳅()
    {
        List<CenterOptionInform> options = new List<CenterOptionInform>();
        CenterOptionInform option1 = new CenterOptionInform("抓",10, 0, () =>
        {
            // Grants one "泥鳅" with the "钓上鱼了" sound; the button hides only after the reward
            // dialogue closes.
            RandomEventInfo randomEvent = GameSceanManager.Instance.GetRandomEvenInfo(this);
            SoundManager.Instance.PlaySound("钓上鱼了",0.5f);
            randomEvent.IsAccurate = true;
            InventoryManager.Instance.GainGoodAndDisplay("泥鳅", 1);
            string[] words ={"泥鳅很补的呢，甚至有一定药用价值。",
            "为了抓只泥鳅，把自己弄得都是泥。。。",
            "呼，下次找个渔网来，分分钟网一大堆。"};
            string word= words[Random.Range(0, words.Length)];
            DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, word, "我",()=>
            {
                gameObject.SetActive(false);
            });  
        }  
        );

        CenterOptionInform option2 = new CenterOptionInform("算了", 0, 0, () =>
        {
            isReadyToClick = true;
        });

        options.Add(option1);
        options.Add(option2);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "水渠里好像闪过几条泥鳅耶。", "我", options);
    }
}
