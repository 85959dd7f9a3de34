/*
 * Animates a received letter onto a panel of vertical text slots. ShowReciveLetter activates the
 * panel and starts DoShowReciveLetter. That coroutine clears the slots, slides the panel in, and
 * writes the salutation, each content segment and the writer one slot at a time with fades and
 * pauses. It then asks letterDisplay for a reply or close button. Each step waits for the previous
 * coroutine, so lines appear strictly in order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReciveLetterDisplay : MonoBehaviour
{
    public List<LetterTextVertical> VerticalTextList;
    public LetterDisplay letterDisplay;
    public UIAnimation Animator;

    public void ShowReciveLetter(Letter letter)
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        StartCoroutine(DoShowReciveLetter(letter));
    }

    public void ClearAllText()
    {
        foreach (LetterTextVertical letterText in VerticalTextList)
        {
            letterText.ClearText();
        }
    }

    public IEnumerator DoShowReciveLetter(Letter letter)
    {
        ClearAllText();

        yield return StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.4f, 200));

        // Split on the full-width '；', so "A；B；C" becomes three segments written to slots 1, 2 and
        // 3.
        string[] ContentArray = letter.Content.Split('；');

        // A Call of "玩家" is replaced by the current player's name; any other value is written as
        // is.
        if (letter.Call.Equals("玩家"))
        {
            VerticalTextList[0].SetText(Player.Instance.PlayerName);
        }
        else
        {
            VerticalTextList[0].SetText(letter.Call);
        }
        VerticalTextList[0].ActiveWrittingIcon();
        yield return StartCoroutine(VerticalTextList[0].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(0.5f);

        // Segment i goes to slot i+1 while slot i loses its writing icon, so the icon follows the
        // newest line. The list needs at least segment count plus two slots, or the writer in the
        // last slot overwrites a segment.
        for (int i = 0; i < ContentArray.Length; i++)
        {
            print(ContentArray[i]);
            VerticalTextList[i + 1].SetText(ContentArray[i]);
            VerticalTextList[i + 1].ActiveWrittingIcon();
            VerticalTextList[i].CancelWrittingIcon();
            SoundManager.Instance.PlayTapSound();
            yield return StartCoroutine(VerticalTextList[i + 1].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
            yield return new WaitForSeconds(0.3f);
        }

        CancelAllWrittingIcon();
        SoundManager.Instance.PlayTapSound();
        VerticalTextList[VerticalTextList.Count - 1].SetText(letter.Writer);
        VerticalTextList[VerticalTextList.Count - 1].ActiveWrittingIcon();
        yield return StartCoroutine(VerticalTextList[VerticalTextList.Count - 1].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(0.5f);
        CancelAllWrittingIcon();



        // Runs only after the writer line's fade and pause, so the button never appears
        // mid-animation.
        if (letter.IsReply)
        {
            letterDisplay.ShowReturnLetterBtn();
        }
        else
        {
            letterDisplay.ShowCloseLetterBtn();
        }


    }

    void CancelAllWrittingIcon()
    {
        foreach (LetterTextVertical letterText in VerticalTextList)
        {
            letterText.CancelWrittingIcon();
        }
    }


}
