/*
 * Drives a two-tab panel that switches between a property page and an inventory page. The selected
 * tab's button is tinted white and the other is tinted grey at 0.7. ShowThis opens on the property
 * tab and starts the background's slide-in. Opening the inventory tab asks its MyInventoryPanel to
 * list farm produce each time. CloseThis destroys the whole panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillPanel : MonoBehaviour {
	public Button PropertyButton;
	public Button InventoryButton;
	public GameObject PropertyPanel;
	public GameObject InventoryPanel;
	public UIAnimation Bg;
    private Color UnSelectedButton = new Color(0.7f, 0.7f, 0.7f, 1);
    public void ShowThis()
    {
        ShowProperty();
        // The background moves a fixed 200 units in over 0.2 seconds.
        StartCoroutine(Bg.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
    }
    public void ShowProperty()
    {
        PropertyPanel.SetActive(true);
        InventoryPanel.SetActive(false);
        PropertyButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        InventoryButton.GetComponent<Image>().color = UnSelectedButton;
    }
    public void ShowInventory()
    {
        PropertyPanel.SetActive(false);
        InventoryPanel.SetActive(true);
        InventoryPanel.GetComponent<MyInventoryPanel>().ShowFarmProduce();
        PropertyButton.GetComponent<Image>().color = UnSelectedButton;
        InventoryButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    public void CloseThis()
    {
        // Destroys the panel object itself rather than hiding it, so reopening it needs a new
        // instance.
        Destroy(this.gameObject);

    }

}
