/*
 * Drives a letter popup. ShowLetter stores the letter and fills the envelope, and
 * ShowLetterContent passes it to the display panel. Closing or replying runs one shared coroutine:
 * it slides the display out, closes and slides out the envelope, runs an optional follow-up
 * dialogue, then destroys this GameObject. Closing also grants the stored letter's reward, so
 * ShowLetter must have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class LetterPanel : MonoBehaviour
{
    public Letter ThisLetter;
    public Envelope envelope;
    public LetterDisplay letterDisplayPanel;

    public void ShowLetter(Letter letter)
    {
        // Kept so that CloesLetterPanel can read this letter's reward later; ShowLetterContent
        // does not set it.
        ThisLetter = letter;
        envelope.SetEnvelope(letter);
    }

    public void ShowLetterContent(Letter letter)
    {
        letterDisplayPanel.ShowReciveLetter(letter);
    }

    public void CloesLetterPanel()
    {
        SoundManager.Instance.PlayComfirmSound();

        // A reward of exactly "无" grants nothing and closes with no dialogue. Any other string is
        // parsed and granted at once, before the close animation starts.
        if (!ThisLetter.Reward.Equals("无"))
        {
            GainLetterReward(ThisLetter.Reward);
            // Only the first key picks the dialogue. For "名气：5；资金：10", splitting on the full-width
            // colon gives "名气" first, so the fame line is shown even though money is granted too.
            if (ThisLetter.Reward.Split('：')[0] == "名气")
            {
                StartCoroutine(DoCloseLetterPanel(() => {
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "感觉自己得到了更多认可呢。", "我");
                }));
            }
            else
            {
                StartCoroutine(DoCloseLetterPanel(() => {
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "哇，和这封信一起寄过来好多好东西啊。", "我");
                }));
            }

        }
        else
        {
            StartCoroutine(DoCloseLetterPanel(null));
        }
    }

    private void GainLetterReward(string Reward)
    {
        // Segments are split on the full-width semicolon, and each segment on the full-width colon
        // into a key and a value. For example, "物品：玉米，3；资金：50" grants 3 of 玉米 and 50 money.
        // Unknown keys are skipped, and a value that is not an integer makes int.Parse throw.
        string[] RewardArray = Reward.Split('；');
        foreach (string item in RewardArray)
        {
            string[] ItemArray = item.Split('：');
            switch (ItemArray[0])
            {
                case "物品":
                    string[] GoodArray = ItemArray[1].Split('，');
                    Debug.Log("GoodArray[1]" + GoodArray[1]);
                    InventoryManager.Instance.GainGoodAndDisplay(GoodArray[0], int.Parse(GoodArray[1]));
                    break;
                case "资金":
                    Player.Instance.GainMoneyAndDisplay(int.Parse(ItemArray[1]));
                    break;
                case "名气":
                    Player.Instance.GainFameAndDisplay(int.Parse(ItemArray[1]));
                    break;
                default:
                    break;
            }
        }
    }

    public IEnumerator DoCloseLetterPanel(Action action)
    {
        // Each step is yielded, so the action runs only after both slide-outs and the 0.6 s pause,
        // and the destroy comes last.
        yield return StartCoroutine(letterDisplayPanel.GetComponent<UIAnimation>().MoveOutFixDistance(MoveInDerection.从下, 0.6f, 600));
        envelope.CloseEnvelope();
        yield return new WaitForSeconds(0.6f);
        yield return StartCoroutine(envelope.GetComponent<UIAnimation>().MoveOutFixDistance(MoveInDerection.从下, 0.6f, 600));
        action?.Invoke();
        Destroy(this.gameObject);
    }

    public void SendLetter()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoCloseLetterPanel(() =>
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "呼~回信写好啦，希望对方能尽快收到。", "我");
        }));
    }
}
