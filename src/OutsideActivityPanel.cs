/*
 * Drives the outside-activity choice. SetOutsideActivityPanel shows the panel, clears any
 * selection, reports the stock of "活动器材" and slides the background in. SelectBtn keeps a single
 * selected entry, and Comfirm passes that entry's activityType name to UIPanelManager once one is
 * chosen. Cancle only hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutsideActivityPanel : MonoBehaviour
{
    [HideInInspector]
    public SingelOutsideActivityDisplay CurrentSelect;

    public List<SingelOutsideActivityDisplay> singelOutsideActivityDisplays;

    public ShowGood showGood;

    public UnityEngine.UI.Text ShowInventory;

    public UIAnimation BG;

    public void SetOutsideActivityPanel()
    {
        this.gameObject.SetActive(true);
        // Restores full opacity when a CanvasGroup is attached, since a lower alpha left on it
        // would keep the reopened panel faded.
        if (this.GetComponent<CanvasGroup>() != null)
            this.GetComponent<CanvasGroup>().alpha = 1f;

        CurrentSelect = null;
        foreach (var item in singelOutsideActivityDisplays)
        {
            item.SelectCancel();
        }

        if (InventoryManager.Instance.ContainInventory("活动器材"))
        {
            showGood.SetShowGood(InventoryManager.Instance.GetInventory("活动器材"));
            ShowInventory.text = "目前拥有活动器材：" + InventoryManager.Instance.GetInventory("活动器材").Amout.ToString() + "个";
        }
        else
        {
            showGood.SetShowGoodEmpty();
            ShowInventory.text = "库存里没有活动器材！";
        }

        StartCoroutine(BG.MoveInFixDistance(MoveInDerection.从下, 0.3f, 300));
    }

    public void SelectBtn(SingelOutsideActivityDisplay element)
    {
        SoundManager.Instance.PlayComfirmSound();
        // Deselecting the previous entry first keeps at most one entry marked as selected.
        if(CurrentSelect != null)
        {
            CurrentSelect.SelectCancel();
        }
        CurrentSelect = element;
        element.SelectActive();

    }
    public void Comfirm()
    {
        SoundManager.Instance.PlayComfirmSound();
        // Without a selection only a message is shown; the music and the activity start only when
        // an entry is chosen.
        if (CurrentSelect == null)
        {
            UIPanelManager.Instantce.ShowGlobalMessage("请先选择一个活动选项！");
        }
        else
        {
            SoundManager.Instance.MusicBegginAndFadeOut("课外运动", 0.5f, 4f);
            UIPanelManager.Instantce.DoOutsideActivity(CurrentSelect.activityType.ToString());
        }
    }

    public void Cancle()
    {
        this.gameObject.SetActive(false);
    }

}
