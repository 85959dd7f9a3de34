/*
 * Drives the hint panel shown while a farm operation is active. It sets the hint text, optionally
 * shows the chosen seed or fertilizer, slides in from below, and enables the close button only
 * after the slide finishes. Closing hands control back to FarmPanel.CloseCurrentOperation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FarmOperatePanel : MonoBehaviour
{
    public Text Content;
    public FarmPanel farmPanel;
    public ShowGood showGood;
    public UIAnimation Animator;
    public GameObject ChangeSeedText;
    public Button CloseBtn;
    /// <summary>
    /// Overload with an item slot. Clicking the shown item opens seed reselection. The seed hint
    /// shows only for a seed.
    /// </summary>
    public void SetFarmOperatePanel(Inventory inventory,string Content,bool isSeed)
    {
        ChangeSeedText.SetActive(isSeed);
        // Marks the farm as busy, so FarmPanel.ShowFarmAds refuses to play an ad until the close
        // sequence clears the flag.
        farmPanel.IsOperating = true;
        gameObject.SetActive(true);
        showGood.gameObject.SetActive(true);
        showGood.SetShowGood(inventory);
        // Listeners are cleared before adding, so repeated openings don't stack several ChangeSeed
        // handlers.
        showGood.GetComponent<Button>().onClick.RemoveAllListeners();
        showGood.GetComponent<Button>().onClick.AddListener(() =>
        {
            ChangeSeed();
        });
        this.Content.text = Content;
        StartCoroutine(ShowAnimator());
    }
    IEnumerator ShowAnimator()
    {
        // Waits for the 0.5-second, 250-unit slide before enabling close, so the panel can't be
        // closed in the middle of the animation.
        yield return StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.5f, 250));
        CloseBtn.interactable = true;
    }

    public void SetFarmOperatePanel(string Content)
    {
        farmPanel.IsOperating = true;
        ChangeSeedText.SetActive(false);
        gameObject.SetActive(true);
        showGood.gameObject.SetActive(false);
        showGood.GetComponent<Button>().onClick.RemoveAllListeners();
        this.Content.text = Content;
        StartCoroutine(ShowAnimator());
    }

    void ChangeSeed()
    {
        // Choosing an item only swaps the displayed good; cancelling keeps the current one.
        UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(InventoryManager.Instance.GetOneTypeInventory(ConsumableType.种子), (Inventory Inventory) =>
        {
            showGood.SetShowGood(Inventory);
        },"选择种子", () => {
            //取消时什么都不做
        }) ;
    }
    public void UpdateDisplay()
    {
        if (showGood.gameObject.activeSelf)
        {
            showGood.UpdateDisplay();
        }
    }
    public void CloseThis()
    {
        // Disabled first, so a second click can't start another close sequence; ShowAnimator
        // re-enables it on the next opening.
        CloseBtn.interactable = false;
        farmPanel.CloseCurrentOperation();
    }
}
