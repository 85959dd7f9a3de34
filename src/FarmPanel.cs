/*
 * Runs the farm screen. SetFarmPanel rebuilds the plot displays from FarmManager's crops, matching
 * them by PosNum, and shows the unlocked rows. Each Beggin method starts one operation mode with
 * the same steps: hide the tool buttons, put every plot display into the mode, reset IsOperated
 * and OperateCount, then show operatePanel with a hint and a stamina cost, sometimes after an item
 * picker. A first-time dialogue comes before the mode when its key is missing from
 * GameManager.HasTalkList. CloseCurrentOperation deactivates the plots, restores the tool buttons
 * and grants 农 experience scaled by OperateCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Passed to each plot display through ActiveThis, and used at close to pick the reward branch.
/// </summary>
public enum FarmOperationType
{
    播种, 浇水, 施肥, 移栽, 收获, 铲除
}
public class FarmPanel : MonoBehaviour
{
    public UIAnimation FarmToolBtns;
    public List<FarmVegetableDisplay> FarmVegetableDisplayList;
    public FarmOperatePanel operatePanel;
    [HideInInspector]
    public FarmOperationType CurrentOperationType;
    public ShowGood SelectGood;
    [HideInInspector]
    public bool IsOperated;
    [HideInInspector]
    public int OperateCount;
    public GameObject ComfirmPanel;
    public Button ComfirmButton;
    public GameObject Line3, Line3Lock, Line4, Line4Lock;
    public GameObject FarmAdsBtn;
    /// <summary>
    /// True from when operatePanel opens until the close coroutine ends; while it is true the
    /// fast-grow ad can't be started.
    /// </summary>
    public bool IsOperating;
    public void SetFarmPanel()
    {
        IsOperating = false;
        // Rows 3 and 4 each show either the plot row or its lock cover, depending on the unlock
        // entries in 开启功能记录.
        if (Player.Instance.buffValue.开启功能记录.Contains("解锁第一排菜地"))
        {
            Line3.SetActive(true);
            Line3Lock.SetActive(false);
        }
        else
        {
            Line3.SetActive(false);
            Line3Lock.SetActive(true);
        }
        if (Player.Instance.buffValue.开启功能记录.Contains("解锁第二排菜地"))
        {
            Line4.SetActive(true);
            Line4Lock.SetActive(false);
        }
        else
        {
            Line4.SetActive(false);
            Line4Lock.SetActive(true);
        }
        foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
        {
            // All displays are blanked first so plots whose crop is gone don't keep stale visuals.
            // A crop whose PosNum matches no display stays invisible.
            farmVegetableDisplay.SetEmpty();
        }
        foreach (FarmVegetable farmVegetable in FarmManager.Instance.farmVegetables)
        {
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                if (farmVegetableDisplay.PosNum == farmVegetable.PosNum)
                {
                    farmVegetableDisplay.SetVegetableDisplay(farmVegetable);
                }
            }
        }
        // The ad button's visibility follows GameManager.isFastGrowAdsAppear each time the panel
        // is rebuilt.
        if (GameManager.Instance.isFastGrowAdsAppear)
        {
            FarmAdsBtn.SetActive(true);
        }else
        {
            FarmAdsBtn.SetActive(false);
        }
    }
    public void SeedPlane(Seed seed, FarmVegetableDisplay farmVegetableDisplay)
    {
        // The new crop is registered in FarmManager at the display's position, and the returned
        // object is bound to that same display.
        farmVegetableDisplay.SetVegetableDisplay(FarmManager.Instance.SeedVegetable(seed, farmVegetableDisplay.PosNum));
    }
    /// <summary>
    /// 播种开始
    /// </summary>
    public void BegginToSeed()
    {
        // Only the first sowing shows the intro dialogue; its key is added inside the dialogue's
        // close callback, after the mode has started.
        if (!GameManager.Instance.HasTalkList.Contains("播种"))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "这次要种些什么菜呢，先看看手上有哪些菜种吧。", "我", () =>
             {
                 HideAllToolBtn();
                 CurrentOperationType = FarmOperationType.播种;
                 foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                 {
                     farmVegetableDisplay.ActiveThis(CurrentOperationType);
                     IsOperated = false;
                     OperateCount = 0;
                 }
                 // Picking a seed opens the hint panel with that seed and the seed-change hint.
                 // Cancelling restores the tool buttons and deactivates every plot, because no
                 // operatePanel is open to end the mode.
                 UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.种子), (Inventory Inventory) =>
                 {
                     operatePanel.SetFarmOperatePanel(Inventory, "点击空位种植，体力消耗" + AllConst.种植动作初始体力消耗 + "点", true);
                 }, "选择种子", () =>
                 {
                     ShowAllToolBtn();
                     SelectModeEnd();
                 });
                 GameManager.Instance.HasTalkList.Add("播种");
             });
            
        }
        else
        {
            // Later visits skip the dialogue and run the same steps directly.
            HideAllToolBtn();
            CurrentOperationType = FarmOperationType.播种;
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                farmVegetableDisplay.ActiveThis(CurrentOperationType);
                IsOperated = false;
                OperateCount = 0;
            }
            UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.种子), (Inventory Inventory) =>
            {
                operatePanel.SetFarmOperatePanel(Inventory, "点击空位种植，体力消耗" + AllConst.种植动作初始体力消耗 + "点", true);
            }, "选择种子", () =>
            {
                ShowAllToolBtn();
                SelectModeEnd();
            });
        }
    }
    /// <summary>
    /// 所有农作物取消选择
    /// </summary>
    public void SelectModeEnd()
    {
        foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
        {
            farmVegetableDisplay.NagtiveThis();
        }
    }
    /// <summary>
    /// 浇水开始
    /// </summary>
    public void BegginToWatering()
    {
        if (!GameManager.Instance.HasTalkList.Contains("浇水"))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "看看有哪些菜需要浇水的。", "我", () =>
             {
                 HideAllToolBtn();
                 CurrentOperationType = FarmOperationType.浇水;
                 foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                 {
                     farmVegetableDisplay.ActiveThis(CurrentOperationType);
                     IsOperated = false;
                     OperateCount = 0;
                 }
                 // The watering cost adds the player's 浇水消耗 buff to the base stamina cost that the
                 // other actions show.
                 operatePanel.SetFarmOperatePanel("点击农作物浇水，体力消耗" + (AllConst.种植动作初始体力消耗 + (int)Player.Instance.buffValue.浇水消耗).ToString() + "点");
             });
            // Unlike sowing, this key is recorded right after the dialogue is requested, before
            // its callback runs.
            GameManager.Instance.HasTalkList.Add("浇水");
        }else
        {
            HideAllToolBtn();
            CurrentOperationType = FarmOperationType.浇水;
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                farmVegetableDisplay.ActiveThis(CurrentOperationType);
                IsOperated = false;
                OperateCount = 0;
            }
            operatePanel.SetFarmOperatePanel("点击农作物浇水，体力消耗" + (AllConst.种植动作初始体力消耗 + (int)Player.Instance.buffValue.浇水消耗).ToString() + "点");
        }

    }


    /// <summary>
    /// 询问是收获还是铲除
    /// </summary>
    public void SelectWipeOutOrHavest()
    {
        // Harvest and wipe-out share one tool, so the player picks one here; 算了 has an empty
        // callback and changes nothing.
        List<CenterOptionInform> centerOptionInforms = new List<CenterOptionInform>();
        CenterOptionInform HavestSelect = new CenterOptionInform("收获", 0, 0, () => { BegginToHavest(); });
        CenterOptionInform WipeOutSelect = new CenterOptionInform("铲除", 0, 0, () => { BegginToWipeOutVegetable(); });
        CenterOptionInform CancelSelect = new CenterOptionInform("算了", 0, 0, () => { });
        centerOptionInforms.Add(HavestSelect);
        centerOptionInforms.Add(WipeOutSelect);
        centerOptionInforms.Add(CancelSelect);
        DialogeManeger.Instance.ShowDialogueAndCenterOption(WordType.Myword, "这里的工具有好多种，是要收获还是要铲除呢？", "我", centerOptionInforms);
    }
    /// <summary>
    /// 收获农作物
    /// </summary>
    public void BegginToHavest()
    {
        if (!GameManager.Instance.HasTalkList.Contains("收获"))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "赶紧把长好的菜收走，要不长老了都。", "我", () =>
              {
                  HideAllToolBtn();
                  CurrentOperationType = FarmOperationType.收获;
                  foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                  {
                      farmVegetableDisplay.ActiveThis(CurrentOperationType);
                      IsOperated = false;
                      OperateCount = 0;
                  }
                  // Harvest shows only the base stamina cost, with no buff added.
                  operatePanel.SetFarmOperatePanel("点击成熟农作物以收获，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点");
              });
            GameManager.Instance.HasTalkList.Add("收获");
        }else
        {
            HideAllToolBtn();
            CurrentOperationType = FarmOperationType.收获;
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                farmVegetableDisplay.ActiveThis(CurrentOperationType);
                IsOperated = false;
                OperateCount = 0;
            }
            operatePanel.SetFarmOperatePanel("点击成熟农作物以收获，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点");
        }

    }
    /// <summary>
    /// 施肥
    /// </summary>
    public void BegginToFertilizer()
    {
        // Fertilizing stays locked until 开启功能记录 contains 施肥; until then only a dialogue with no
        // callback is shown.
        if (Player.Instance.buffValue.开启功能记录.Contains("施肥"))
        {
            if (!GameManager.Instance.HasTalkList.Contains("施肥"))
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "施点肥才长得更快，但是只有种子阶段的植物才可以施肥哦。", "我", () =>
                 {
                     HideAllToolBtn();
                     CurrentOperationType = FarmOperationType.施肥;
                     foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                     {
                         farmVegetableDisplay.ActiveThis(CurrentOperationType);
                         IsOperated = false;
                         OperateCount = 0;
                     }
                     UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.肥料), (Inventory Inventory) =>
                     {
                         // The fertilizer is shown with isSeed false, so the seed-change hint
                         // stays hidden.
                         operatePanel.SetFarmOperatePanel(Inventory, "点击作物进行施肥，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点", false);
                     }, "选择肥料", () =>
                     {
                         ShowAllToolBtn();
                         SelectModeEnd();
                     });
                 });
                GameManager.Instance.HasTalkList.Add("施肥");
            }else
            {
                HideAllToolBtn();
                CurrentOperationType = FarmOperationType.施肥;
                foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                {
                    farmVegetableDisplay.ActiveThis(CurrentOperationType);
                    IsOperated = false;
                    OperateCount = 0;
                }
                UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.肥料), (Inventory Inventory) =>
                {
                    operatePanel.SetFarmOperatePanel(Inventory, "点击作物进行施肥，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点", false);
                }, "选择肥料", () =>
                {
                    ShowAllToolBtn();
                    SelectModeEnd();
                });
            }

        }
        else
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "现在还不太会施肥啊，需要等种植技能再提高一些。", "我", null);
        }
    }
    /// <summary>
    /// 铲除农作物
    /// </summary>
    public void BegginToWipeOutVegetable()
    {
        if (!GameManager.Instance.HasTalkList.Contains("铲除"))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "虽然于心不忍，但是有些长得不好的菜还是得放弃啊。", "我", () =>
             {
                 HideAllToolBtn();
                 // This mode does not reset OperateCount, and the close step has no 铲除 branch, so
                 // wiping out grants no experience and shows no closing line.
                 CurrentOperationType = FarmOperationType.铲除;
                 foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
                 {
                     farmVegetableDisplay.ActiveThis(CurrentOperationType);
                     IsOperated = false;
                 }
                 operatePanel.SetFarmOperatePanel("点击农作物以铲除，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点");
                 GameManager.Instance.HasTalkList.Add("铲除");
             });
        }else
        {
            HideAllToolBtn();
            CurrentOperationType = FarmOperationType.铲除;
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                farmVegetableDisplay.ActiveThis(CurrentOperationType);
                IsOperated = false;
            }
            operatePanel.SetFarmOperatePanel("点击农作物以铲除，体力消耗" + AllConst.种植动作初始体力消耗.ToString() + "点");
        }

    }
    public void CloseCurrentOperation()
    {
        StartCoroutine(DoCloseCurrentOperation());
    }
    /// <summary>
    /// 结束当前农作物操作
    /// </summary>
    IEnumerator DoCloseCurrentOperation()
    {
        // Plots are deactivated first, so further clicks don't count while the panels animate.
        SelectModeEnd();

        // The hint panel's 0.3 s fade is not awaited; only the 0.5 s tool-button fade-in is, so
        // the reward dialogue appears once the buttons are back.
        StartCoroutine(operatePanel.Animator.FadeOut(0.3f));

        yield return StartCoroutine(FarmToolBtns.FadeIn(0.5f));
        // Experience multipliers are watering 1, sowing 2, fertilizing 2 and harvesting 3.
        // Example: harvesting four plots gives OperateCount 4 and 12 农 experience. 铲除 and 移栽 have
        // no case and give nothing.
        switch (CurrentOperationType)
        {
            case FarmOperationType.浇水:
                if (IsOperated)
                {
                    string[] isWaterwords = { "水浇好了，希望这些菜能顺利长成。", "额，一手抖好像浇太多水了。", "下次去山上打点山泉水来浇，不懂效果会好一些吗。" };
                    // Integer Random.Range excludes its maximum, so each of the three lines can be
                    // picked.
                    string description=isWaterwords[Random.Range(0, isWaterwords.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, OperateCount, true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, description, "我", null);
                }
            break;
            case FarmOperationType.播种:
                if (IsOperated)
                {
                    string[] isSeedwords = { "种是种下去了。。就是不知道这些种子能发芽吗？", "老天保佑，快快发芽，快快长大。", "把种子埋进土里应该就好了把，好像也想不到其它能做的了。" };
                    string description = isSeedwords[Random.Range(0,isSeedwords.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, OperateCount*2, true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, description, "我", null);
                }
                break;
            case FarmOperationType.收获:
                if (IsOperated)
                {
                    string[] isHavestwords = { "哇，今天真是满载而归啊。", "大丰收大丰收~~是不是得好好庆祝一下。", "嗯，接下来要考虑重新种点什么菜好。" };
                    string description = isHavestwords[Random.Range(0,isHavestwords.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, OperateCount*3, true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, description, "我", null);
                }
                break;
            case FarmOperationType.施肥:
                if (IsOperated)
                {
                    string[] isFertilizerwords = { "施过肥了，这些菜应该会长得更加快吧。", "希望这些肥料能像他们广告打的那样有效。；。。。应该不可能吧。", "害，广告里还说一袋能顶两袋撒，分明就是虚假宣传。" };
                    string description = isFertilizerwords[Random.Range(0, isFertilizerwords.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, OperateCount*2, true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, description, "我", null);
                }
                break;

        }
        // Cleared only after the fade and the reward dialogue request, so the ad stays blocked for
        // the whole close sequence.
        IsOperating = false;
    }

    public void ShowComfirmPanel(System.Action action)
    {
        ComfirmPanel.gameObject.SetActive(true);
        // Old listeners are removed so that only the latest action runs on confirm; the panel
        // closes after the action.
        ComfirmButton.onClick.RemoveAllListeners();
        ComfirmButton.onClick.AddListener(() =>
        {
            action();
            CloseComfirmPanel();
        });
    }
    public void CloseComfirmPanel()
    {
        ComfirmPanel.gameObject.SetActive(false);
    }
    public void LeaveFarm()
    {
        UIPanelManager.Instantce.LeaveFarm();
    }
    void HideAllToolBtn()
    {
        // Tool buttons fade in 0.4 s here, but in 0.5 s when an operation closes.
        StartCoroutine(FarmToolBtns.FadeOut(0.4f));
    }
    void ShowAllToolBtn()
    {
        StartCoroutine(FarmToolBtns.FadeIn(0.4f));
    }

    public void ShowFarmAds()
    {
        // No ad is requested while IsOperating is true.
        if (!IsOperating)
        {
            AdManager.Instance.ShowFarmRewardAd();
        }
    }
    public void FarmAdsShown()
    {
        // Displays are blanked and rebound after each crop gets FastGrowByAds, so the new stages
        // show at once.
        foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
        {
            farmVegetableDisplay.SetEmpty();
        }
        foreach (FarmVegetable farmVegetable in FarmManager.Instance.farmVegetables)
        {
            farmVegetable.FastGrowByAds();
            foreach (FarmVegetableDisplay farmVegetableDisplay in FarmVegetableDisplayList)
            {
                if (farmVegetableDisplay.PosNum == farmVegetable.PosNum)
                {
                    farmVegetableDisplay.SetVegetableDisplay(farmVegetable);
                }
            }
        }
        // Only the button is hidden; isFastGrowAdsAppear is not changed here, so SetFarmPanel
        // shows the button again if that flag is still true.
        FarmAdsBtn.SetActive(false);
    }
}
