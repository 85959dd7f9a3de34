/*
 * Fills one clickable item tile in three modes: the player's own stock, a shop's goods, or stock
 * offered for sale. The SetItem overload called decides displayType. UpdateDisplay later uses that
 * value to refresh the tile from ThisInventory, and a click plays the tap sound and runs the
 * callback SetItem stored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Excel;



public class ItemDislplay : MonoBehaviour, IPointerClickHandler
{

    public Text ItemNameText;
    public Text ItemDescriptText;

    public Text ItemAmoutText;

    public Text ShowSellGoodDeclane;

    public Image ItemImage;

    public GameObject SelectCircle;

    /// <summary>
    /// Set by every SetItem overload; OnPointerClick invokes it without a null check, so a SetItem
    /// call must come before the first click.
    /// </summary>
    public Action OnClick;

    /// <summary>
    /// Every mode and the refresh resolve names through this entry.
    /// </summary>
    public Inventory ThisInventory;

    public GameObject Cost;

    /// <summary>
    /// Chooses which fields UpdateDisplay refreshes.
    /// </summary>
    public ItemDisplayType displayType;

    public GameObject IsContainColectionCover; //这是一个遮罩，当已拥有此收藏品时，显示

    /// <summary>
    /// 显示商品仓库的物品
    /// </summary>
    /// <param name="inventory">储存的物品种类</param>
    /// <param name="OnclickAction">点击触发的事件</param>
    public void SetItem(Inventory inventory,Action OnclickAction )
    {
        IsContainColectionCover.SetActive(false);
        ItemImage.sprite = GameManager.Instance.GetGoodImg(inventory.GetGoodName());
        displayType = ItemDisplayType.Inventory;
        ThisInventory = inventory;
        ItemNameText.text = inventory.GetGoodName();
        ItemDescriptText.text = inventory.GetGoodDescript();
        ItemAmoutText.gameObject.SetActive(true);
        ItemAmoutText.text = inventory.GetGoodAmountStr();
        Cost.SetActive(false);
        OnClick = OnclickAction;
        ShowSellGoodDeclane.gameObject.SetActive(false);
    }

    /// <summary>
    /// 商店里的物品显示，这里是指商家的物品
    /// </summary>
    /// <param name="Good"></param>
    /// <param name="OnclickAction"></param>
    /// <param name="Cost"></param>
    public void SetItem(Good Good, Action OnclickAction, int Cost)
    {
        // Shop mode. The price shown mirrors what BuyGood charges.
        ItemImage.sprite = GameManager.Instance.GetGoodImg(Good.GoodName);
        displayType = ItemDisplayType.Store;
        // Wraps the good in a new one-unit Inventory, so the click handler and UpdateDisplay can
        // resolve it by name like a stock entry.
        ThisInventory = new Inventory(Good.GoodName, 1);
        ItemNameText.text = Good.GoodName;
        ItemDescriptText.text = InventoryManager.Instance.GetGoodDescript(Good.GoodName);
        ItemAmoutText.gameObject.SetActive(true);
        IsContainColectionCover.SetActive(false);
        if (Good.goodType == GoodType.消耗品)
        {
            // Fertilizer shows a batch of 20 priced at Cost*20, the same quantity BuyGood grants.
            if (((Consumable)Good).consumableType.Equals(ConsumableType.肥料))
            {
                ItemAmoutText.text = "20";
                this.Cost.SetActive(true);
                this.Cost.GetComponentInChildren<Text>().text = (Cost*20).ToString();
            }
            else
            {
                ItemAmoutText.text = "1";
                this.Cost.SetActive(true);
                this.Cost.GetComponentInChildren<Text>().text = Cost.ToString();
            }
        }
        else if(Good.goodType == GoodType.收藏品)
        {
            ItemAmoutText.text = "";
            this.Cost.SetActive(true);
            this.Cost.GetComponentInChildren<Text>().text = Cost.ToString();
            if(InventoryManager.Instance.ContainInventory(Good.GoodName))
            {
                IsContainColectionCover.SetActive(true);
            }
        }
        else
        {
            ItemAmoutText.text = "1";
            this.Cost.SetActive(true);
            this.Cost.GetComponentInChildren<Text>().text = Cost.ToString();
        }
        OnClick = OnclickAction;
        ShowSellGoodDeclane.gameObject.SetActive(false);
    }

    /// <summary>
    /// 玩家卖东西的库存物品显示类型
    /// </summary>
    /// <param name="inventory"></param>
    /// <param name="OnclickAction"></param>
    /// <param name="sellGoodType"></param>
    public void SetItem(Inventory inventory, Action OnclickAction, SellGoodType sellGoodType)
    {
        if(inventory.inventoryType.Equals(InventoryType.鱼))
        {
            IsContainColectionCover.SetActive(false);
            ItemImage.sprite = GameManager.Instance.GetGoodImg(inventory.GetGoodName());
            displayType = ItemDisplayType.Sell;
            ThisInventory = inventory;
            ItemNameText.text = inventory.GetGoodName();
            // Fish take their description and price from FishingManager rather than the catalogue.
            ItemDescriptText.text = FishingManager.Instance.GetFishDescritption(inventory.GoodName);
            ItemAmoutText.gameObject.SetActive(true);
            // Each fish is its own one-unit stock entry, so the amount is always 1 here.
            ItemAmoutText.text = "1";
            Cost.SetActive(true);
            // "f0" rounds the fish price to a whole number.
            Cost.GetComponentInChildren<Text>().text = (FishingManager.Instance.GetFishPrice(inventory.GoodName) * 
                InventoryManager.Instance.GetCurrentOff()).ToString("f0");
            OnClick = OnclickAction;
            ShowSellGoodDeclane.gameObject.SetActive(true);
            ShowSellGoodDeclane.text = "-" + ((1- InventoryManager.Instance.GetCurrentOff()) * 100).ToString("f1") + "%";
        }
        else
        {
            IsContainColectionCover.SetActive(false);
            ItemImage.sprite = GameManager.Instance.GetGoodImg(inventory.GetGoodName());
            displayType = ItemDisplayType.Sell;
            ThisInventory = inventory;
            ItemNameText.text = inventory.GetGoodName();
            ItemDescriptText.text = InventoryManager.Instance.GetGoodDescript(inventory.GetGoodName());
            ItemAmoutText.gameObject.SetActive(false);
            ItemAmoutText.gameObject.SetActive(true);
            ItemAmoutText.text = inventory.Amout.ToString();
            Cost.SetActive(true);
            // Unlike the fish branch, the cast truncates. A price of 10 at 0.85 shows 8, which
            // matches what SellGood pays.
            Cost.GetComponentInChildren<Text>().text = ((int)(InventoryManager.Instance.GetGood(inventory.GoodName).Price*
                InventoryManager.Instance.GetCurrentOff())).ToString();
            OnClick = OnclickAction;
            ShowSellGoodDeclane.gameObject.SetActive(true);
            ShowSellGoodDeclane.text = "-" + ((1 - InventoryManager.Instance.GetCurrentOff()) * 100).ToString("f1") + "%";
        }





    }

    /// <summary>
    /// 刷新物品库存数量
    /// </summary>
    public void UpdateDisplay()
    {
        // Stock and sell tiles re-read their name, description and amount. Shop tiles are
        // refreshed only for collections.
        switch (displayType)
        {
            case ItemDisplayType.Inventory:
                ItemNameText.text = ThisInventory.GoodName;
                ItemDescriptText.text = InventoryManager.Instance.GetGoodDescript(ThisInventory.GoodName);
                ItemAmoutText.text = ThisInventory.Amout.ToString();
                break;
            case ItemDisplayType.Store:
                if(InventoryManager.Instance.GetGood(ThisInventory.GetGoodName()).goodType == GoodType.收藏品)
                {
                    ItemAmoutText.text = "";
                    Cost.SetActive(true);
                    Cost.GetComponentInChildren<Text>().text = InventoryManager.Instance.GetGood(ThisInventory.GetGoodName()).Price.ToString();
                    if (InventoryManager.Instance.ContainInventory(ThisInventory.GetGoodName()))
                    {
                        // The cover is only switched on here, never off.
                        IsContainColectionCover.SetActive(true);
                        return;
                    }
                }
                break;
            case ItemDisplayType.Sell:

                ItemNameText.text = ThisInventory.GoodName;
                ItemDescriptText.text = InventoryManager.Instance.GetGoodDescript(ThisInventory.GoodName);
                ItemAmoutText.text = ThisInventory.Amout.ToString();
                break;
        }
        
    }

    public void SelectThis()
    {
        SelectCircle.gameObject.SetActive(true);
    }
    public void SelectCancel()
    {
        SelectCircle.gameObject.SetActive(false);
    }
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        SoundManager.Instance.PlayTapSound();
        OnClick();
    }
}
