/*
 * A selectable review option button that shows a name and an action cost. When paper is short, the
 * button is disabled, the name turns red and a tip replaces the cost. Clicking runs the given
 * action and then marks the option's circle active; CancleThis switches it back to the normal
 * sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ReviewOption : MonoBehaviour
{
    public Text OptionNameText;
    public ShowActionConsumDisplay ActionConsumDisplay;
    public Image SelectCicleImg;

    public GameObject NoPaperTips;

    public Sprite NormalStatCicle;
    public Sprite ActiveStatCicle;
   
    public int ThisCourseNo;

    /// <summary>
    /// Colour, tip, cost display and interactability are reset first, so a reused option does not
    /// keep the disabled look from an earlier call. Old listeners are removed so a click runs only
    /// the latest action.
    /// </summary>
    public void SetReviewOption(string OptionName, int ActionConsum, bool IsPaperEnough,System.Action action)
    {
        OptionNameText.color = new Color(0, 0, 0);
        OptionNameText.text = OptionName;
        ActionConsumDisplay.SetThis(ActionConsum);
        ActionConsumDisplay.gameObject.SetActive(true);
        NoPaperTips.SetActive(false);

        Button Btn = GetComponent<Button>();
        Btn.interactable = true;

        if (!IsPaperEnough)
        {
            Btn.interactable = false;
            OptionNameText.color = Color.red;
            NoPaperTips.SetActive(true);
            ActionConsumDisplay.gameObject.SetActive(false);
        }

        Btn.onClick.RemoveAllListeners();
        Btn.onClick.AddListener(() =>
        {
            action();
            ActiveThis();
        });
    }

    public void ActiveThis()
    {
        SelectCicleImg.sprite = ActiveStatCicle;
    }
    public void CancleThis()
    {
        SelectCicleImg.sprite = NormalStatCicle;
    }

}
