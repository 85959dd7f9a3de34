/*
 * Pushes reply options into the display slots by position and can disable every slot's Button at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReplyOptions : MonoBehaviour
{
    public List<SingleReplayOption> ReplyOptionDisplay;

    /// <summary>
    /// Pairs slot i with replyOption[i]. The list needs at least as many entries as there are
    /// slots, and extra entries are ignored; 3 slots with 2 options throws on the third.
    /// </summary>
    public void SetReplyOptions(List<ReplyOption> replyOption)
    {
        int i = 0;
        foreach (SingleReplayOption singleOption in ReplyOptionDisplay)
        {
            singleOption.SetReplyOption(replyOption[i]);
            i++;
        }
    }

    public void NagtiveAllBtn()
    {
        foreach (SingleReplayOption singleOption in ReplyOptionDisplay)
        {
            singleOption.GetComponent<Button>().interactable = false;
        }
    }
}
