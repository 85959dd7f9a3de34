/*
 * A button labelled with a quality name, whose background sprite marks the quality as good or bad
 * and whose click runs the supplied action.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleQuality : MonoBehaviour
{
    public Button btn;
    public Text QualityNameText;
    [HideInInspector]
    public string QualityName;

    public Sprite GoodeQuality;
    public Sprite BadQuality;

    public void SetSingleQuality(string Name, System.Action action, bool IsGoodQuality)
    {
        QualityName = Name;
        // Clearing listeners first lets the same button be rebound without stacking old actions. A
        // null action would throw when the button is clicked.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            action.Invoke();
        });
        QualityNameText.text = Name;
        if (IsGoodQuality)
        {
            GetComponent<Image>().sprite = GoodeQuality;
        }
        else
        {
            GetComponent<Image>().sprite = BadQuality;
        }
    }

}
