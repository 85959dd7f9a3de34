/*
 * Holds the player's action points, money, fame, buff totals and skill properties, with a static
 * Instance that other code reaches. SetPlayer must run first: it loads the properties from the
 * PlayerPropertySetting XML, creates a fresh BuffValue and sets the starting values. The spend
 * methods check the full cost before deducting and report shortfalls through UIPanelManager, while
 * the AndDisplay variants also queue a line on DialogeManeger's reward stack. Maximum action
 * points are the base constant plus the integer part of buffValue.最大体力, which PlayerProperty
 * level-ups raise.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;
    public string PlayerName;
    [HideInInspector]
    public List<PlayerProperty> playerProperties = new List<PlayerProperty>();

    [HideInInspector]
    public int ActionPoint;      //玩家体力值
    [HideInInspector]
    public int Money;     //玩家金钱
    /// <summary>
    /// Running total of money gained through the two gain methods; spending does not reduce it.
    /// </summary>
    public int MoneyGainStatistic;
    [HideInInspector]
    public int Fame;      //玩家名声
    [HideInInspector]
    public BuffValue buffValue;

    public GameObject EndThisDayBtn;

    /// <summary>
    /// Returns the first property of that type, or null when none was loaded.
    /// </summary>
    public PlayerProperty GetPlayerProperty(PlayerPropertyType playerPropertyType)
    {
        foreach (var item in this.playerProperties)
        {
            if(item.propertyType == playerPropertyType)
            {
                return item;
            }
        }
        return null;
    }

    public void GainPlayerPropertyExperience(PlayerPropertyType playerPropertyType, int Value, bool ifDisplay)
    {
        // Every entry with a matching type gets the experience, not just the first one.
        foreach (var item in this.playerProperties)
        {
            if (item.propertyType.Equals(playerPropertyType))
            {
                item.GainExperiencce(Value);
            }
        }

        // Types outside the four cases still gain experience but queue no message.
        if (ifDisplay)
        {
            switch (playerPropertyType)
            {
                case PlayerPropertyType.农:
                    DialogeManeger.Instance.RewardStackAdd("种植经验+" + Value.ToString());
                    break;
                case PlayerPropertyType.厨:
                    DialogeManeger.Instance.RewardStackAdd("厨艺+" + Value.ToString());
                    break;
                case PlayerPropertyType.教:
                    DialogeManeger.Instance.RewardStackAdd("教学经验+" + Value.ToString());
                    break;
                case PlayerPropertyType.渔:
                    DialogeManeger.Instance.RewardStackAdd("钓鱼经验+" + Value.ToString());
                    break;
                default:
                    break;
            }
        }
    }

    void Awake()
    {
        // Only the first Player to wake becomes Instance; later ones leave it unchanged.
        if(Player.Instance == null)
        {
            Instance = this;
        }
    }

    private void LoadPlayerPropertise()
    {
        // Expects PlayerProperty elements with a PlayerPropertyType attribute naming an enum
        // member, a MaxLevel child, and PlayerPropertyLevelInfo descendants that carry a Level
        // attribute and EffectDescriptStr, EffectStr and NextLevelExperience children. An unknown
        // name or a non-integer number throws and stops the load.
        var nodes = GameManager.LoadXml("PlayerPropertySetting").SelectNodes("descendant::PlayerProperty");
        foreach (System.Xml.XmlElement element in nodes)
        {
            PlayerPropertyType playerPropertyType = (PlayerPropertyType)System.Enum.Parse(typeof(PlayerPropertyType), element.GetAttribute("PlayerPropertyType"));
            int MaxLevel = int.Parse(element.SelectSingleNode("./MaxLevel").InnerText);
            List<PlayerPropertyLevelInfo> playerPropertyLevelInfoList = new List<PlayerPropertyLevelInfo>();

            foreach (System.Xml.XmlElement element2 in element.SelectNodes("descendant::PlayerPropertyLevelInfo"))
            {
                int Level = int.Parse(element2.GetAttribute("Level"));
                string EffectDescriptStr = element2.SelectSingleNode("./EffectDescriptStr").InnerText;
                string EffectStr = element2.SelectSingleNode("./EffectStr").InnerText;
                int NextLevelExperience = int.Parse(element2.SelectSingleNode("./NextLevelExperience").InnerText);
                playerPropertyLevelInfoList.Add(new PlayerPropertyLevelInfo(Level, EffectDescriptStr, EffectStr, NextLevelExperience));
            }
            PlayerProperty playerProperty = new PlayerProperty(playerPropertyType, MaxLevel, playerPropertyLevelInfoList);
            // Entries are appended, so each call adds another full set to the list.
            playerProperties.Add(playerProperty);
        }
    }

    public void SetPlayer()
    {
        LoadPlayerPropertise();
        // A new BuffValue has 最大体力 at 0, so starting action points equal the base maximum.
        this.buffValue = new BuffValue();
        ActionPoint = AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力;       //玩家体力值
        Money = AllConst.玩家初始金钱;      //玩家金钱
        Fame = 0;       //玩家名声

    }

    

    /// <summary>
    /// 获取、消耗名声
    /// </summary>
    public void GainFameAndDisplay(int value)
    {
        this.Fame += value;
        // Fame is floored at 0, e.g. 3 plus -5 leaves 0, but the message still shows the requested
        // change, "名声-5".
        if (this.Fame < 0)
            this.Fame = 0;
        if (value < 0)
        {
            DialogeManeger.Instance.RewardStackAdd("名声-" + (-value).ToString());
        }
        else
        {
            DialogeManeger.Instance.RewardStackAdd("名声+" + value.ToString());
        }
    }

    public void GainFame(int value)
    {
        this.Fame += value;
        if (this.Fame < 0)
            this.Fame = 0;
    }

    public void GameFame(int value)
    {
        this.Fame += value;
        if (this.Fame < 0)
            this.Fame = 0;
    }

    //玩家体力回复
    public void ActionPointRecoverAll()
    {
        // The cast truncates the float buff, e.g. 2.7 adds 2.
        this.ActionPoint = AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力 ;
    }

    //玩家体力回复
    public void ActionPointRecover(int value)
    {
        this.ActionPoint += value;
        // Any excess past the maximum is cut off, e.g. with a max of 10, being at 8 and recovering
        // 5 gives 10.
        if (ActionPoint > (AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力))
            ActionPoint = AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力;
    }

    public void ActionPointRecoverAndDisplay(int value)
    {
        this.ActionPoint += value;
        if (ActionPoint > (AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力))
            ActionPoint = AllConst.玩家初始最大体力 + (int)this.buffValue.最大体力;
        // The message shows the requested amount, not the amount actually restored after clamping.
        DialogeManeger.Instance.RewardStackAdd("体力回复" + value.ToString() + "点");
    }
    
    //玩家体力消耗操作，返回一个bool值表示体力是否足够
    public bool TryConsumAction(int action)
    {
        // Nothing is deducted on failure, e.g. 3 points against a cost of 5 returns false and
        // leaves 3.
        if (this.ActionPoint >= action)
        {
            this.ActionPoint -= action;
            return true;
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("体力不足啦！");
            return false;
        }
    }

    public bool TryConsumMoney(int money)
    {
        if (Money >= money)
        {
            Money -= money;
            return true;
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("资金不足啦！");
            return false;
        }
    }

    /// <summary>
    /// 尝试同时消费体力和金钱
    /// </summary>
    public bool TryConsumActionAndMoney(int action, int money)
    {
        // Both resources are checked before either is touched, so a failed call changes neither.
        if (ActionPoint >= action && Money >= money)
        {
            ActionPoint -= action;
            Money -= money;
            return true;
        }
        else
        {
            if (ActionPoint < action && Money >= money)
            {
                UIPanelManager.Instantce.ShowGlobalMessage("体力不足啦！");
                return false;
            }
            else
            {
                if (ActionPoint >= action && Money < money)
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("现金不足啦！");
                    return false;
                }
                else
                {
                    // When both are short, the action-point message is the one shown.
                    UIPanelManager.Instantce.ShowGlobalMessage("体力不足啦！");
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// 金币收入操作
    /// </summary>
    public void GainMoneyAndSound(int Num)
    {
        // Adds to Money and the running total only; unlike GainMoneyAndDisplay, it queues no
        // reward line.
        this.Money += Num;
        this.MoneyGainStatistic += Num;
    }

    public void GainMoneyAndDisplay(int Num)
    {
        this.Money += Num;
        this.MoneyGainStatistic += Num;
        DialogeManeger.Instance.RewardStackAdd("获得资金：" + Num.ToString());
    }
}
