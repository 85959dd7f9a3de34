/*
 * Drives one clickable farm plot in the UI: it mirrors a FarmVegetable's watered and fertilized
 * flags and growth sprite, and applies the farm operation chosen on farmPanel when the plot is
 * clicked. ActiveThis records the operation and lights SelectCircle only on plots where that
 * operation fits. A click then goes through SelectThis to DoOperation, which spends player
 * stamina, changes the vegetable or inventory through the manager singletons, redraws the plot and
 * plays an effect. After NagtiveThis, a click shows a dialogue about the crop's growth instead.
 * The checks read IsEmpty, IsActive and CurrentVegetable together, so the three must be kept in
 * step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FarmVegetableDisplay : MonoBehaviour, IPointerClickHandler {
    public GameObject Water;
    public UIAnimation SelectCircle;
    public Image FarmProduceImg;
    /// <summary>
    /// Slot index passed to FarmManager.SeedVegetable when a seed is planted on this plot.
    /// </summary>
    public int PosNum;
    /// <summary>
    /// True while the panel is in an operation mode; ActiveThis sets it and NagtiveThis clears it.
    /// It decides whether a click acts or shows status.
    /// </summary>
    [HideInInspector]
    public bool IsSelectVegetable;
    /// <summary>
    /// True only when the last ActiveThis found the operation valid for this plot; SelectThis acts
    /// only when both this and IsSelectVegetable are set.
    /// </summary>
    [HideInInspector]
    public bool IsActive;
    /// <summary>
    /// Set by SetEmpty and cleared by UpdateDisplay. The 播种 and 铲除 checks read it rather than
    /// testing CurrentVegetable for null.
    /// </summary>
    [HideInInspector]
    public bool IsEmpty;
    public FarmVegetable CurrentVegetable;
    public GameObject Fetilize;
    /// <summary>
    /// Stored by ActiveThis and read later by DoOperation and ShowOperationAni, so those only
    /// behave as intended after ActiveThis has run.
    /// </summary>
    private FarmOperationType CurrentOperation;
    public FarmPanel farmPanel;
    public Transform AnimationPos;
    public GameObject SeedingAniPrefabs;
    public GameObject WateringAniPrefabs;
    public GameObject WipeOutAniPrefabs;
    public GameObject HavestAniPrefabs;
    public GameObject FertilizeAniPrefabs;

    /// <summary>
    /// Resets the plot to bare: drops the vegetable reference and hides the overlays, the selection
    /// ring and the produce image. It changes only this display's own state.
    /// </summary>
    public void SetEmpty() {
        CurrentVegetable = null;
        Water.SetActive(false);
        Fetilize.SetActive(false);
        IsActive = false;
        IsEmpty = true;
        SelectCircle.gameObject.SetActive(false);
        FarmProduceImg.gameObject.SetActive(false);

    }

    /// <summary>
    /// The argument must be non-null, because UpdateDisplay reads its fields directly.
    /// </summary>
    public void SetVegetableDisplay(FarmVegetable farmVegetable)
    {
        CurrentVegetable = farmVegetable;
        UpdateDisplay();
    }

    /// <summary>
    /// Syncs the overlays with the vegetable's flags and also clears IsActive and the ring, so any
    /// highlight from ActiveThis is dropped on redraw.
    /// </summary>
    public void UpdateDisplay() {
        if (CurrentVegetable.isWatering)
        {
            Water.SetActive(true);
        }
        else
        {
            Water.SetActive(false);
        }
        if (CurrentVegetable.isFetilizered)
        {
            Fetilize.SetActive(true);
        }
        else
        {
            Fetilize.SetActive(false);
        }
        IsActive = false;
        IsEmpty = false;
        SelectCircle.gameObject.SetActive(false);
        FarmProduceImg.gameObject.SetActive(true);
        // The sprite path is the target vegetable followed by the numeric growStat. For example, a
        // TargetVegetable of X at growStat 2 loads ArtsResources/Farm/X2.
        FarmProduceImg.sprite = Resources.Load<Sprite>("ArtsResources/Farm/" + CurrentVegetable.TargetVegetable + ((int)CurrentVegetable.growStat).ToString());
    }

    /// <summary>
    /// IsSelectVegetable is set even when the plot does not qualify. A later click on such a plot
    /// then does nothing, rather than showing its status.
    /// </summary>
    public void ActiveThis(FarmOperationType farmOperationType)
    {
        CurrentOperation = farmOperationType;
        IsSelectVegetable = true;
        switch (farmOperationType)
        {
            case FarmOperationType.浇水:
                if (CurrentVegetable!=null&&!CurrentVegetable.isWatering)
                {
                    IsActive = true;
                    SelectCircle.gameObject.SetActive(true);
                    SelectCircle.ResetAlpha();
                }
                break;
            case FarmOperationType.播种:
                if (IsEmpty)
                {
                    IsActive=true;
                    SelectCircle.gameObject.SetActive(true);
                    SelectCircle.ResetAlpha();
                }
                break;
            case FarmOperationType.施肥:
                // Fertilizer applies only to a crop still at 种子期 that has not been fertilized yet.
                if (CurrentVegetable!=null&&CurrentVegetable.growStat.Equals(GrowStat.种子期)&&!CurrentVegetable.isFetilizered)
                {
                    IsActive = true;
                    SelectCircle.gameObject.SetActive(true);
                    SelectCircle.ResetAlpha();
                }
                break;
            case FarmOperationType.铲除:
                // Assumes that a non-empty plot has CurrentVegetable set. A crop at 成熟期 is left to
                // 收获 and cannot be selected here.
                if (!IsEmpty&&!CurrentVegetable.growStat.Equals(GrowStat.成熟期))
                {
                    IsActive = true;
                    SelectCircle.gameObject.SetActive(true);
                    SelectCircle.ResetAlpha();
                }
                break;
            case FarmOperationType.收获:
                if (CurrentVegetable!=null&&CurrentVegetable.growStat.Equals(GrowStat.成熟期))
                {
                    IsActive = true;
                    SelectCircle.gameObject.SetActive(true);
                    SelectCircle.ResetAlpha();
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Click entry point. In operation mode, an active plot runs DoOperation, and a true result
    /// marks farmPanel as operated and bumps its count. Outside operation mode, the click shows
    /// status.
    /// </summary>
    public void SelectThis() {
        if (IsSelectVegetable)
        {
            if (IsActive)
            {
                if (DoOperation())
                {
                    farmPanel.IsOperated = true;
                    farmPanel.OperateCount++;
                }
            }
        }
        else
        {
            ShowVegetableStat();
        }

    }

    /// <summary>
    /// Builds a status line from the growth stage. The earlier stages append
    /// CurrentHealth/seed.HealthNeed, such as 3/10. An unlisted stage leaves the text empty, but
    /// the dialogue is still shown.
    /// </summary>
    private void ShowVegetableStat()
    {
        if (!IsEmpty)
        {
            string str = "";
            switch (CurrentVegetable.growStat)
            {
                case GrowStat.种子期:
                    str="这是"+ CurrentVegetable.seed.GoodName + "，还没发芽呢，希望它快快长大。；（作物目前的成长情况："+CurrentVegetable.CurrentHealth+"/"+CurrentVegetable.seed.HealthNeed+"）";
                    break;
                case GrowStat.发芽期:
                    str = "这是刚刚发芽的"+CurrentVegetable.TargetVegetable+ "，这段时间最为脆弱了，一定要好好呵护它。；（作物目前的成长情况：" + CurrentVegetable.CurrentHealth + "/" + CurrentVegetable.seed.HealthNeed + "）";
                    break;
                case GrowStat.成长期:
                    str = "这是还在成长中的" + CurrentVegetable.TargetVegetable + "，应该快要成熟了吧，可别让我失望啊。；（作物目前的成长情况：" + CurrentVegetable.CurrentHealth + "/" + CurrentVegetable.seed.HealthNeed + "）";
                    break;
                case GrowStat.成熟期:
                    str = "这"+CurrentVegetable.TargetVegetable+ "已经完全熟透了，赶紧把它挖出来吧。";
                    break;
                default:
                    break;
            }
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, str, "我", null);
        }
    }

    /// <summary>
    /// The result reports whether TryConsumAction accepted the stamina cost; inventory outcomes
    /// inside the switch do not change it.
    /// </summary>
    public bool DoOperation()
    {
        if (CurrentOperation.Equals(FarmOperationType.浇水))
        {
            // 浇水 costs the base 种植动作初始体力消耗 plus the player's 浇水消耗 buff truncated to int. The other
            // operations pay only the base cost.
            if (Player.Instance.TryConsumAction(AllConst.种植动作初始体力消耗+(int)Player.Instance.buffValue.浇水消耗))
            {
                CurrentVegetable.WarterIt();
                UpdateDisplay();
                ShowOperationAni();
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (Player.Instance.TryConsumAction(AllConst.种植动作初始体力消耗))
            {
                switch (CurrentOperation)
                {
                    case FarmOperationType.播种:
                        // LoseGood takes one item from the stack selected on farmPanel. Only when
                        // it succeeds is the seed definition looked up by name and planted at
                        // PosNum.
                        if (InventoryManager.Instance.LoseGood(farmPanel.SelectGood.thisInventory, 1))
                        {
                            farmPanel.SelectGood.UpdateDisplay();
                            Seed seed = (Seed)InventoryManager.Instance.GetGood(farmPanel.SelectGood.thisInventory.GoodName);
                            SetVegetableDisplay(FarmManager.Instance.SeedVegetable(seed,PosNum));
                            ShowOperationAni();
                        }
                        else
                        {
                            UIPanelManager.Instantce.ShowGlobalMessage("种子用完了!");
                        }
                        break;
                    case FarmOperationType.施肥:
                        if (InventoryManager.Instance.LoseGood(farmPanel.SelectGood.thisInventory, 1))
                        {
                            farmPanel.SelectGood.UpdateDisplay();
                            int EffectValue=((Consumable)InventoryManager.Instance.GetGood(farmPanel.SelectGood.thisInventory.GoodName)).EffectValue;
                            CurrentVegetable.FertilizeIt(EffectValue);
                            UpdateDisplay();
                            ShowOperationAni();
                        }
                        else
                        {
                            UIPanelManager.Instantce.ShowGlobalMessage("肥料用完了!");
                        }
                        break;
                    case FarmOperationType.浇水:
                        CurrentVegetable.WarterIt();
                        UpdateDisplay();
                        ShowOperationAni();
                        break;
                    case FarmOperationType.铲除:
                        // Wiping out is deferred to a confirmation panel; WipeOutThisVegetable
                        // runs only if that panel invokes the callback.
                        farmPanel.ShowComfirmPanel(WipeOutThisVegetable);
                        break;
                    case FarmOperationType.收获:
                        int harvestCount=CurrentVegetable.HavestThis();
                        // The harvest effect is spawned and labelled with the count and produce
                        // image before the reference is cleared, because both labels read
                        // CurrentVegetable.
                        GameObject harvestAni=Instantiate(HavestAniPrefabs, AnimationPos);
                        harvestAni.GetComponentInChildren<Text>().text="+"+ harvestCount;
                        harvestAni.GetComponentInChildren<Image>().sprite = GameManager.Instance.GetGoodImg(CurrentVegetable.TargetVegetable);
                        CurrentVegetable = null;
                        SetEmpty();
                        break;
                    default:
                        break;
                }
                return true;
            }
            else
            {
                return false;
            }

        }


    }

    /// <summary>
    /// Confirmation callback: removes the crop from FarmManager's list, empties the plot and then
    /// plays the 铲除 effect, since CurrentOperation still holds that value.
    /// </summary>
    private void WipeOutThisVegetable()
    {
        FarmManager.Instance.farmVegetables.Remove(CurrentVegetable);
        CurrentVegetable = null;
        SetEmpty();
        ShowOperationAni();
    }

    /// <summary>
    /// Plays the sound and spawns the effect for the stored operation. 收获 spawns its own effect in
    /// DoOperation, so nothing happens for it here; 施肥 reuses the 撒种 sound.
    /// </summary>
    public void ShowOperationAni()
    {
        switch (CurrentOperation)
        {
            case FarmOperationType.播种:
                SoundManager.Instance.PlaySound("撒种",0.5f);
                Instantiate(SeedingAniPrefabs, AnimationPos);
                break;
            case FarmOperationType.浇水:
                SoundManager.Instance.PlaySound("浇水", 0.5f);
                Instantiate(WateringAniPrefabs, AnimationPos);
                break;
            case FarmOperationType.铲除:
                SoundManager.Instance.PlaySound("铲除", 0.5f);
                Instantiate(WipeOutAniPrefabs, AnimationPos);
                break;
            case FarmOperationType.收获:
                break;
            case FarmOperationType.施肥:
                SoundManager.Instance.PlaySound("撒种", 0.5f);
                Instantiate(FertilizeAniPrefabs, AnimationPos);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Leaves operation mode, so later clicks show the crop's status again.
    /// </summary>
    public void NagtiveThis() {
        IsSelectVegetable = false;
        IsActive = false;
        SelectCircle.gameObject.SetActive(false);
    }


    public void OnPointerClick(PointerEventData data) {
        SelectThis();
    }

}
