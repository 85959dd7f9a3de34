/*
 * Runs one repair card for a single RepairType. SetRepairDisplay finds the matching entry in
 * GameManager.Instance.repairInfoList, stores it in currentinfol, lights stars up to its level and
 * computes the price into CurrentConsum. RepairThis relies on both fields, so SetRepairDisplay
 * must run first. It checks the level cap, charges the player, applies the type's bonus, raises
 * the level and plays a time-skip transition before a closing line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RepairDisplay : MonoBehaviour
{
    public Sprite ActiveStar;
    public Sprite NagativeStar;
    public List<Image> Stars;
    [HideInInspector]
    public int CurrentConsum;
    public Text MoneyConsumText;
    public RepairType CurrentRepairType;
    [HideInInspector]
    public RepairInfo currentinfol;

    public void SetRepairDisplay()
    {
        // If several entries share the type, the last one wins; if none match, the card keeps its
        // previous state.
        foreach (RepairInfo info in GameManager.Instance.repairInfoList)
        {
            if (info.repairType == CurrentRepairType)
            {
                SetThis(info);
            }
        }
    }

    void SetThis(RepairInfo info)
    {
        currentinfol = info;
        // Lights stars 0 to CurrentLevel-1; stars at or above CurrentLevel keep their current
        // sprite. Stars needs at least CurrentLevel entries.
        for (int i = 0; i < info.CurrentLevel; i++)
        {
            Stars[i].sprite = ActiveStar;
        }
        SetCurrentLevelMoneyConsum(info);
    }

    /// <summary>
    /// 菜地 costs L*1400 + (L-1)*400, so level 1 costs 1400 and level 2 costs 3200. Other types cost
    /// L*500 + (L-1)*200, so levels 1, 2 and 3 cost 500, 1200 and 1900.
    /// </summary>
    void SetCurrentLevelMoneyConsum(RepairInfo info)
    {
        if (info.repairType == RepairType.菜地)
        {
            CurrentConsum = info.CurrentLevel * 2 * 700 + (info.CurrentLevel - 1) * 400;
            MoneyConsumText.text = "-" + CurrentConsum.ToString();
        }
        else
        {
            CurrentConsum = info.CurrentLevel * 500 + (info.CurrentLevel - 1) * 200;
            MoneyConsumText.text = "-" + CurrentConsum.ToString();
        }
    }


    public void RepairThis()
    {
        // The level cap is checked before money, so a finished repair never charges the player.
        if (currentinfol.CurrentLevel < currentinfol.MaxLevel)
        {
            if (Player.Instance.TryConsumMoney(CurrentConsum))
            {
                string word = "";
                switch (CurrentRepairType)
                {
                    case RepairType.操场:
                        Player.Instance.buffValue.同学每日心情增加 += 1;
                        word = "请了一些老师傅来翻修学校操场，感觉整个操场都焕然一新啊。；希望以后孩子们在操场玩得更开心。";
                        DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "你升级了操场，获得奖励：\n同学每日心情+1"));
                        break;
                    case RepairType.教室:
                        Player.Instance.buffValue.教学知识获取 += 1;
                        Player.Instance.buffValue.教学进度获取 += 1;
                        DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "你升级了教室，获得奖励：\n教学知识获取+1\n教学进度获取+1"));
                        word = "请了一些老师傅来翻修学校教室，终于看起来没那么破破烂烂了。；应该以后上课的效果会更加好吧。";
                        break;
                    case RepairType.菜地:
                        // The switch sees the level before the increment below: level 1 unlocks
                        // the first row, level 2 the second, and other levels add no record but
                        // still show the reward message.
                        if (currentinfol.CurrentLevel == 1)
                        {
                            Player.Instance.buffValue.开启功能记录.Add("解锁第一排菜地");
                        }
                        else if (currentinfol.CurrentLevel == 2)
                        {
                            Player.Instance.buffValue.开启功能记录.Add("解锁第二排菜地");
                        }
                        
                        DialogeManeger.Instance.EventDisplayList.Add(new RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType.StringEvent, "你升级了菜地，获得奖励：\n解锁一排菜地空位"));

                        word = "找人帮忙扩建了一下菜地，现在地方更加宽敞拉，以后能种的东西更多了。";
                        break;
                }


                // Raised only after the bonus is applied, so the switch above reads the
                // pre-upgrade level.
                currentinfol.CurrentLevel++;

                // Runs the time-skip transition, with one delegate that destroys every open panel
                // and one that shows the repair line in word.
                UIPanelManager.Instantce.VeryLongTimeActivity(null, delegate {
                    UIPanelManager.Instantce.DestroyAllPanel();
                    }, delegate {
                        DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我", null);
                    }, 0.5f, BlackCoverType.文字, "一段时间后");
            }
            else
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像没有那么多资金呢。", "我", null);
            }
        }
        else
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "这个地方已经基本修葺完成了，看看其它地方有没有需要修葺的吧。", "我", null);
        }
    }






}
