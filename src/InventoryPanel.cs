/*
 * Holds its InventoryDisplay and hides the panel rather than destroying it.
 */
using UnityEngine;

public class InventoryPanel : MonoBehaviour
{

    public InventoryDisplay inventoryDisplay;

    public void DestroyThis()
    {
        gameObject.SetActive(false);
    }

}
