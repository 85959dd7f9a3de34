/*
 * Shows one inventory slot. SetShowGood binds an Inventory entry and shows its name, amount and
 * image. SetShowGoodEmpty clears the slot, and ActiveThis and CancelThis toggle the selection
 * circle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGood : MonoBehaviour
{
    public Text GoodName;
    public Text GoodAmount;
    public Image GoodImg;
    public GameObject SelectedCircle;

    public Inventory thisInventory;
    /// <summary>
    /// True after SetShowGoodEmpty and false after SetShowGood.
    /// </summary>
    public bool isEmpty;

    public void SetShowGoodEmpty()
    {
        GoodName.text = "";
        GoodAmount.text = "";
        GoodImg.gameObject.SetActive(false);
        SelectedCircle.gameObject.SetActive(false);
        isEmpty = true;
    }

    public void SetShowGood(Inventory inventory)
    {
        GoodName.text = inventory.GoodName;
        GoodAmount.text = inventory.Amout.ToString();
        GoodImg.gameObject.SetActive(true);
        GoodImg.sprite = GameManager.Instance.GetGoodImg(inventory.GoodName);
        // Rebinding always clears the selection highlight.
        SelectedCircle.gameObject.SetActive(false);
        thisInventory = inventory;
        isEmpty = false;
    }

    /// <summary>
    /// Redraws from the stored entry, picking up changes to its amount. thisInventory is assigned
    /// only by SetShowGood in this class.
    /// </summary>
    public void UpdateDisplay()
    {
        SetShowGood(thisInventory);
    }

    public void ActiveThis()
    {
        SelectedCircle.gameObject.SetActive(true);
    }

    public void CancelThis()
    {
        SelectedCircle.gameObject.SetActive(false);
    }
}
