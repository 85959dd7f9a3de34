/*
 * Lists a set of inventory items as clickable goods and lets the player pick one of them.
 * SetThisPanel builds one ShowGood per inventory entry and stores the callback. Clicking a good
 * highlights it and shows its name, stock and description. ComfirmThis passes the chosen inventory
 * to the callback and destroys the panel, while CloseThis runs the optional close action and
 * destroys the panel without making a choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectOneTypeGoodPanel : MonoBehaviour
{
    public Text PanelTitle;

    public Text SelectGoodName;
    public Text SelectGoodDescritp;

    public List<Inventory> InventoryList;

    public SelectGoodPanelDelegate Event;

    public HorizontalLayoutDisplay Content;

    public GameObject NoInventoryDisplay;

    public ShowGood ShowGoodPrefabs;

    [HideInInspector]
    public ShowGood CurrentSelect;

    /// <summary>
    /// Optional; it runs only when the panel is closed without confirming.
    /// </summary>
    System.Action CloseAction;

    public void SetThisPanel(List<Inventory> inventoryList, SelectGoodPanelDelegate Event, string PanelTitle)
    {
      
        this.PanelTitle.text = PanelTitle;
        this.InventoryList = inventoryList;
        Content.ClearItem();
        foreach (Inventory inventory in inventoryList)
        {
            // goodDisplay is declared inside the loop body, so each click lambda captures its own
            // clone.
            ShowGood goodDisplay = Instantiate(ShowGoodPrefabs);
            goodDisplay.SetShowGood(inventory);
            goodDisplay.GetComponent<Button>().onClick.AddListener(() =>
            {
                SelectGood(goodDisplay);
            });
            Content.AddItem(goodDisplay.transform);
        }
        this.Event = Event;
        SelectGoodName.text = "";
        SelectGoodDescritp.text = "";
        // An empty list turns on the no-inventory display, and no goods are shown.
        if (inventoryList.Count == 0)
        {
            NoInventoryDisplay.SetActive(true);
        }
        // Cleared so that a close action set by an earlier call on this panel is not run.
        this.CloseAction = null;
    }


    /// <summary>
    /// Same as the other overload, but keeps action so that it runs when the panel is closed.
    /// </summary>
    public void SetThisPanel(List<Inventory> inventoryList, SelectGoodPanelDelegate Event, string PanelTitle,System.Action action)
    {

        this.PanelTitle.text = PanelTitle;
        this.InventoryList = inventoryList;
        Content.ClearItem();
        foreach (Inventory inventory in inventoryList)
        {
            ShowGood goodDisplay = Instantiate(ShowGoodPrefabs);
            goodDisplay.SetShowGood(inventory);
            goodDisplay.GetComponent<Button>().onClick.AddListener(() =>
            {
                SelectGood(goodDisplay);
            });
            Content.AddItem(goodDisplay.transform);
        }
        this.Event = Event;
        SelectGoodName.text = "";
        SelectGoodDescritp.text = "";
        if (inventoryList.Count == 0)
        {
            NoInventoryDisplay.SetActive(true);
        }
        this.CloseAction = action;
    }

    public void SelectGood(ShowGood showGood)
    {
        SoundManager.Instance.PlayComfirmSound();
        if (CurrentSelect != null)
        {
            CurrentSelect.CancelThis();
        }
        CurrentSelect = showGood;
        CurrentSelect.ActiveThis();
        // For example, a good with Amout 3 shows its name followed by "（库存：3）".
        SelectGoodName.text = CurrentSelect.thisInventory.GoodName + "（库存：" + CurrentSelect.thisInventory.Amout + "）";
        SelectGoodDescritp.text = InventoryManager.Instance.GetGoodDescript(CurrentSelect.thisInventory.GoodName);
    }

    public void CloseThis()
    {
        SoundManager.Instance.PlayComfirmSound();
        if(CloseAction != null)
        {
            CloseAction();
        }
        Destroy(gameObject);
    }

    public void ComfirmThis()
    {
        SoundManager.Instance.PlayComfirmSound();
        // With no selection, nothing is sent and the panel stays open.
        if (CurrentSelect != null)
        {
            Event(CurrentSelect.thisInventory);
            Destroy(gameObject);
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("先选择物品！");
        }
    }
}
