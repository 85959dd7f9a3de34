/*
 * One grid cell for an inventory entry. ShowInventory fills the icon, name and amount and stores
 * the click callback, ShowEmpty hides them, and UpdateThis refreshes the amount after the entry
 * changes. For InventoryType.鱼 entries the name comes from FishingManager, the icon is looked up
 * by that name, and the amount field shows weight in Kg.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyInventoryGoodDisplay : MonoBehaviour, IPointerClickHandler
{
    public Image GoodImg;

    public Text GoodName;

    public Text Amout;

    public System.Action action;

    public GameObject SelectCircle;

    public Inventory ThisInventory;
    public void ShowInventory(Inventory inventory ,System.Action action)
    {
        if (inventory.inventoryType.Equals(InventoryType.鱼))
        {
            ThisInventory=inventory;
            GoodImg.gameObject.SetActive(true);

            GoodImg.sprite = GameManager.Instance.GetGoodImg(FishingManager.Instance.GetFishName(inventory.GoodName));

            GoodName.text = FishingManager.Instance.GetFishName(inventory.GoodName);

            Amout.text = FishingManager.Instance.GetFishWeight(inventory.GoodName)+"Kg";

        }
        else
        {
            ThisInventory = inventory;
            GoodImg.gameObject.SetActive(true);

            GoodImg.sprite = GameManager.Instance.GetGoodImg(inventory.GoodName);

            GoodName.text = inventory.GoodName;

            Amout.text = inventory.Amout.ToString();

        }
        // Replaces any earlier callback, so a reused cell only runs the latest one.
        this.action = action;
    }

    public void ShowEmpty()
    {
        GoodImg.gameObject.SetActive(false);
        GoodName.text = "";
        Amout.text = "";
        
    }

    /// <summary>
    /// Returns false without touching the text once the amount is zero or less. MyInventoryPanel
    /// rebuilds its grid in that case. ShowInventory must have run first.
    /// </summary>
    public bool UpdateThis()
    {
        if (ThisInventory.Amout>0)
        {
            Amout.text = ThisInventory.Amout.ToString();
            return true;
        }
        return false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Does nothing if clicked before ShowInventory assigns a callback.
        action?.Invoke();
    }
}
