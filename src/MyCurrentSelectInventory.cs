/*
 * Shows details of the inventory entry chosen in MyInventoryPanel: icon, name, amount line,
 * description and a use button. Entries of type InventoryType.鱼 take name, weight and description
 * from FishingManager and never show the button. Other entries use InventoryManager and show the
 * button only for GoodType.可使用品 goods. UseCurrentSelect uses the entry and asks the panel to
 * refresh, which either calls SetInventory again or rebuilds the grid.
 */
using UnityEngine;
using UnityEngine.UI;
public class MyCurrentSelectInventory : MonoBehaviour
{
    public MyInventoryGoodDisplay CurrentGoodDisplay;

    public Text GoodName;

    public Text CurrentAmout;

    public Text CurrentDescritp;

    public Button UseThisBtn;

    public MyInventoryPanel myInventoryPanel;

    public Inventory thisInventory;

    /// <summary>
    /// Clears thisInventory and hides the button, so UseCurrentSelect cannot be reached from the
    /// button until another SetInventory.
    /// </summary>
    public void SetEmpty()
    {
        CurrentGoodDisplay.ShowEmpty();

        GoodName.text = "";

        CurrentAmout.text = "";

        CurrentDescritp.text = "";

        thisInventory = null;
        UseThisBtn.gameObject.SetActive(false);
    }

    public void SetInventory(Inventory inventory)
    {
        if (inventory.inventoryType.Equals(InventoryType.鱼))
        {
            thisInventory = inventory;

             CurrentGoodDisplay.ShowInventory(inventory, () =>{ });

             GoodName.text = FishingManager.Instance.GetFishName(inventory.GoodName);

             CurrentAmout.text = "重：" + FishingManager.Instance.GetFishWeight(inventory.GoodName) + "Kg";

             CurrentDescritp.text = FishingManager.Instance.GetFishDescritption(inventory.GoodName);

            UseThisBtn.gameObject.SetActive(false);
        }
        else
        {
            thisInventory = inventory;

            CurrentGoodDisplay.ShowInventory(inventory, () => { });

            GoodName.text = inventory.GoodName;

            CurrentAmout.text = "库存：" + inventory.Amout;

            Good good = InventoryManager.Instance.GetGood(inventory.GoodName);

            CurrentDescritp.text = InventoryManager.Instance.GetGoodDescript(inventory.GoodName);
            // Hides the button first and shows it again only for usable goods, so it never carries
            // over from a previous selection.
            UseThisBtn.gameObject.SetActive(false);
            if (good.goodType.Equals(GoodType.可使用品))
            {
                UseThisBtn.gameObject.SetActive(true);
            }
        }
       
    }

    public void UseCurrentSelect()
    {
        // Checks the good's type again at use time. Any type other than GoodType.可使用品 only shows a
        // global message.
        if (InventoryManager.Instance.GetGood(thisInventory.GoodName).goodType.Equals(GoodType.可使用品))
        {
            InventoryManager.Instance.UseUsableProduct(thisInventory);
            myInventoryPanel.UpdateCurrentSelect();
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("此物品不可使用！");
        }

    }

   
}
