/*
 * One reply choice for a letter. Binding enables the button and stores the option, and selecting
 * plays the confirm sound and passes the stored option to LetterDisplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleReplayOption : MonoBehaviour
{
    public LetterDisplay letterDisplay;
    public Text text;


    private ReplyOption replyOption;

    public void SetReplyOption(ReplyOption replyOption)
    {
        GetComponent<Button>().interactable = true;
        text.text = replyOption.OptionName;
        this.replyOption = replyOption;
    }

    public void SelectReplyOption()
    {
        SoundManager.Instance.PlayComfirmSound();
        letterDisplay.SelectReplyOption(replyOption);
    }

}
