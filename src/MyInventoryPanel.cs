/*
 * Inventory window with three tabs. Each Show method marks its own button active, clears the grid,
 * creates one cell per entry of the tab's GoodType values, and empties the detail view. Each
 * cell's click callback routes that cell to SelectInventory, which moves the selection circle and
 * fills the detail view. After an item is used, UpdateCurrentSelect refreshes the selected cell,
 * or rebuilds the ShowTheOthers tab when the cell's stock has run out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MyInventoryPanel : MonoBehaviour
{
    public Button FarmProduceButton;

    public Button OtherGoodButton;

    public Button ShowColectionButton;

    public Sprite BtnIsActive;

    public Sprite BtnIsUnActive;

    public GridLayoutDisplay GridDisplay;

    public MyInventoryGoodDisplay goodDisplayPrefabs;

    /// <summary>
    /// Cell that shows the selection circle. It is null before the first click and after
    /// UpdateCurrentSelect rebuilds the grid.
    /// </summary>
    private MyInventoryGoodDisplay CurrentSelectGood;

    public MyCurrentSelectInventory myCurrentSelectInventory;
    public void ShowFarmProduce()
    {
        FarmProduceButton.GetComponent<Image>().sprite = BtnIsActive;
        OtherGoodButton.GetComponent<Image>().sprite = BtnIsUnActive;
        ShowColectionButton.GetComponent<Image>().sprite = BtnIsUnActive;

        GridDisplay.ClearItem();

        List<Inventory> temlist = InventoryManager.Instance.GetOneTypeInventory(GoodType.农产品);

        foreach (var i in temlist)
        {
            // Created without a parent; GridDisplay.AddItem places it in the grid.
            var goodDisplay = Instantiate(goodDisplayPrefabs);

            // The lambda captures goodDisplay, which is declared inside the loop body, so each
            // cell's callback selects that same cell.
            goodDisplay.ShowInventory(i, () => { SelectInventory(goodDisplay); });

            GridDisplay.AddItem(goodDisplay.transform);

        }

        // Empties the detail view so it does not keep showing an entry from the previous tab.
        myCurrentSelectInventory.SetEmpty();
    }

    public void ShowTheOthers()
    {
        FarmProduceButton.GetComponent<Image>().sprite = BtnIsUnActive;
        OtherGoodButton.GetComponent<Image>().sprite = BtnIsActive;
        ShowColectionButton.GetComponent<Image>().sprite = BtnIsUnActive;

        GridDisplay.ClearItem();

        // Lists GoodType.可使用品 goods first, then 消耗品, then 物品, one after another in the same grid.
        List<Inventory> temlist = InventoryManager.Instance.GetOneTypeInventory(GoodType.可使用品);

        foreach (var i in temlist)
        {
            var goodDisplay = Instantiate(goodDisplayPrefabs);

            goodDisplay.ShowInventory(i, () => { SelectInventory(goodDisplay); });

            GridDisplay.AddItem(goodDisplay.transform);
        }

         temlist = InventoryManager.Instance.GetOneTypeInventory(GoodType.消耗品);

        foreach (var i in temlist)
        {
            var goodDisplay = Instantiate(goodDisplayPrefabs);

            goodDisplay.ShowInventory(i, () => { SelectInventory(goodDisplay); });

            GridDisplay.AddItem(goodDisplay.transform);
        }


        temlist = InventoryManager.Instance.GetOneTypeInventory(GoodType.物品);

        foreach (var i in temlist)
        {
            var goodDisplay = Instantiate(goodDisplayPrefabs);

            goodDisplay.ShowInventory(i, () => { SelectInventory(goodDisplay); });

            GridDisplay.AddItem(goodDisplay.transform);
        }
        myCurrentSelectInventory.SetEmpty();
    }

    public void ShowTheColection()
    {
        FarmProduceButton.GetComponent<Image>().sprite = BtnIsUnActive;
        OtherGoodButton.GetComponent<Image>().sprite = BtnIsUnActive;
        ShowColectionButton.GetComponent<Image>().sprite = BtnIsActive;

        GridDisplay.ClearItem();

        List<Inventory> temlist = InventoryManager.Instance.GetOneTypeInventory(GoodType.收藏品);

        foreach (var i in temlist)
        {
            var goodDisplay = Instantiate(goodDisplayPrefabs);

            goodDisplay.ShowInventory(i, () => { SelectInventory(goodDisplay); });

            GridDisplay.AddItem(goodDisplay.transform);
        }
        myCurrentSelectInventory.SetEmpty();
    }
    private void SelectInventory(MyInventoryGoodDisplay temGoodDisplay)
    {
        // Skipped on the first selection, when no earlier cell has a circle to hide.
        if (CurrentSelectGood!=null)
        {
            CurrentSelectGood.SelectCircle.SetActive(false);
        }
        
        temGoodDisplay.SelectCircle.SetActive(true);

        CurrentSelectGood = temGoodDisplay;

        myCurrentSelectInventory.SetInventory(temGoodDisplay.ThisInventory);
    }
    /// <summary>
    /// Precondition: a cell must be selected, because CurrentSelectGood is dereferenced. When stock
    /// runs out, the ShowTheOthers tab is rebuilt, which holds the usable goods, and the selection
    /// is dropped.
    /// </summary>
    public void UpdateCurrentSelect()
    {
        if (!CurrentSelectGood.UpdateThis())
        {
            ShowTheOthers();
            CurrentSelectGood = null;
            return;
        }
        myCurrentSelectInventory.SetInventory(CurrentSelectGood.ThisInventory);
    }
}
