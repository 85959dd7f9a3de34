/*
 * Holds references to the UI pieces of one event option: a selection circle, a name, a description
 * and an action-point cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassEventOption : MonoBehaviour
{
    public CanvasGroup SelectableCircle;
    public Text OptionName;
    public Text OptionDescript;
    public Text ActionPointConsum;
    public void SetOption()
    {

    }

}
