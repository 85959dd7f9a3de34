/*
 * One numbered dialogue option showing its content and, when they are positive, its action and
 * money costs. Selecting it runs the stored action only if the player can pay both costs, then
 * closes the options unless DialogeManeger is still working.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleCernterOption : MonoBehaviour
{
    public Text OptionNoText;
    public Text OPtionCOntent;
    public GameObject ActionConsumText;
    public GameObject MoneyConsumText;
    public System.Action OptionAction;

    int ActionConsum;
    int MoneyConsum;

    public void SetSingleCernterOption(int NO, string OptionContent, int ActionConsum, int MoneyConsum, System.Action action)
    {
        OptionNoText.text = NO.ToString();
        OPtionCOntent.text = OptionContent;
        this.ActionConsum = ActionConsum;
        this.MoneyConsum = MoneyConsum;

        // A cost of zero or less hides its label. The stored value is still passed to the consume
        // call when selected.
        if (ActionConsum > 0)
        {
            ActionConsumText.SetActive(true);
            ActionConsumText.GetComponentInChildren<Text>().text = ActionConsum.ToString();
        }
        else
        {
            ActionConsumText.SetActive(false);
        }

        if (MoneyConsum > 0)
        {
            MoneyConsumText.SetActive(true);
            MoneyConsumText.GetComponentInChildren<Text>().text = MoneyConsum.ToString();
        }
        else
        {
            MoneyConsumText.SetActive(false);
        }

        OptionAction = action;
    }

    public void SelectTHis()
    {
        // With no action stored, nothing is charged, but the options can still close below.
        if (OptionAction != null)
        {
            // The action runs only when TryConsumActionAndMoney returns true.
            if (Player.Instance.TryConsumActionAndMoney(ActionConsum, MoneyConsum))
            {
                OptionAction.Invoke();
            }
        }
        // Checked after the action, so whether the dialogue closes depends on the manager's state
        // as the action left it.
        if (!DialogeManeger.Instance.isWorking)
        {
            DialogeManeger.Instance.HideOptions();
            DialogeManeger.Instance.CloseAll();

        }
    }
}
