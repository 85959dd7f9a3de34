/*
 * Fills one option row and binds the row's button to a callback, taking the text either from an
 * Options entry passed through ClassEventManager with the current process or from a plain label.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionDisplay : MonoBehaviour
{
    public Text OptionDescript;
    public Button btn;

    public GameObject ActionPointConsum;
    public Text ActionPointConsumText;

    public Text EffectText;

    public void SetOption(Options option, System.Action action)
    {
        SingleProcess x = ClassEventManager.Instance.CurrentProcess;

        OptionDescript.text = ClassEventManager.Instance.OptionSentenceConvert(option.OptionName, option, x);
        
        // Only a positive cost shows the badge, as a negative figure, e.g. 2 gives "-2".
        if (option.AtionConsum > 0)
        {
            ActionPointConsum.SetActive(true);
            ActionPointConsumText.text = "-" + option.AtionConsum.ToString();
        }
        else
        {
            ActionPointConsum.SetActive(false);
        }

        EffectText.text = "";
        // Clearing first keeps a reused row from also firing callbacks bound earlier.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() => { action(); });
        
    }

    public void SetOption(string optionName, System.Action action)
    {
        OptionDescript.text = optionName;
        ActionPointConsum.SetActive(false);
        EffectText.text = "";
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() => { action(); });
    }

    

}
