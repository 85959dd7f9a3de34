/*
 * One selectable option in a world-event choice list. WorldSingleOption holds an option's texts
 * and its action-point and money costs, and WorldOptionDisplay fills its texts and cost badges
 * from one. A click counts only after ReadyForClick. It then asks ClassEventManager whether the
 * activity can be done, and if so locks itself, plays the confirm sound, runs the activity by its
 * description and hides the dialogue options.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[System.Serializable]
public class WorldSingleOption
{
    public string OptionDecritp;
    public string OptionTitle;
    public string OptionNeed;
    public int ActionPointConsum;
    public int MoneyConsum;
    /// <summary>
    /// OptionNeed starts empty because the constructor takes no value for it.
    /// </summary>
    public WorldSingleOption(string OptionDecript, string Title, int ActionPointConsum, int MoneyConsum)
    {
        OptionDecritp = OptionDecript;
        this.ActionPointConsum = ActionPointConsum;
        this.MoneyConsum = MoneyConsum;
        OptionTitle = Title;
        OptionNeed = "";
    }

}
public class WorldOptionDisplay : MonoBehaviour,IPointerClickHandler
{
    public Text OptionNoText;
    public Text OptionDescitpText;
    public GameObject ActionConsumGo;
    public GameObject MoneyConcumGo;
    public Text OptionNeedText;
    private WorldSingleOption thisWorldOption;
    private bool BtnIsReady;
    public void SetWorldOptions(WorldSingleOption worldOption, int No)
    {
        // Setting new data locks the button, and WorldOptionsBox calls ReadyForClick once the box
        // has faded in.
        BtnIsReady = false;
        OptionNoText.text = No.ToString();
        OptionDescitpText.text = worldOption.OptionTitle;
        OptionNeedText.text = worldOption.OptionNeed;

        // A cost badge shows only for costs above zero, with the amount prefixed by a minus sign,
        // so 3 shows "-3".
        if (worldOption.ActionPointConsum>0)
        {
            ActionConsumGo.SetActive(true);
            ActionConsumGo.GetComponentInChildren<Text>().text = "-" + worldOption.ActionPointConsum;
        }
        else
        {
            ActionConsumGo.SetActive(false);
        }
        if (worldOption.MoneyConsum>0)
        {
            MoneyConcumGo.SetActive(true);
            MoneyConcumGo.GetComponentInChildren<Text>().text = "-" + worldOption.MoneyConsum;
        }
        else
        {
            MoneyConcumGo.SetActive(false);
        }
        thisWorldOption = worldOption;
    }
    public void ReadyForClick()
    {
        BtnIsReady = true;
    }
    public void LockForClick()
    {
        BtnIsReady = false;
    }
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        if (BtnIsReady)
        {
            // When TryDoWorldActivity returns false nothing changes, and the option stays ready
            // for another click.
            if (ClassEventManager.Instance.TryDoWorldActivity(thisWorldOption))
            {
                // Locking first stops a second click from starting the activity twice.
                LockForClick();
                SoundManager.Instance.PlayComfirmSound();
                ClassEventManager.Instance.DoActivity(thisWorldOption.OptionDecritp);
                DialogeManeger.Instance.HideOptions();
            }
        }

    }
}
