/*
 * Plays a returned letter out line by line into a list of vertical text slots, then lets the
 * player's reply continue in the slots that follow. DoShowReturnLetter slides the panel in and
 * writes the writer's name into slot 0. It then fades in each '；'-separated part of the reply's
 * ContentAhead into the next slot, moving the writing icon forward each time, and finally asks
 * letterDisplay for reply options. ShowTheRestOption picks up from the shared showTextOrder
 * counter with the chosen content, writes the player's name into the last slot and shows the send
 * button, so it has to run after DoShowReturnLetter has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReturnLetterDisplay : MonoBehaviour
{
    public List<LetterTextVertical> VerticalTextList;

    public LetterDisplay letterDisplay;

    public UIAnimation Animator;

    public Letter thisLetter;

    /// <summary>
    /// Index of the last filled line slot; slot showTextOrder + 1 is the next one written. Both
    /// coroutines share it, so the reply continues exactly where the returned letter stopped.
    /// </summary>
    private int showTextOrder;

    /// <summary>
    /// The object is activated before the coroutine starts because Unity cannot start a coroutine
    /// on an inactive object.
    /// </summary>
    public void ShowReturnLetter(Letter letter)
    {
        gameObject.SetActive(true);
        StartCoroutine(DoShowReturnLetter(letter));
    }

    public void ClearAllText()
    {
        foreach (LetterTextVertical vertical in VerticalTextList)
        {
            vertical.ClearText();
        }
    }

    public IEnumerator DoShowReturnLetter(Letter letter)
    {
        ClearAllText();
        showTextOrder = 0;
        thisLetter = letter;
        yield return StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.4f, 200));
        // Splits on the full-width semicolon, so "A；B" gives two parts that fill slots 1 and 2.
        string[] ContentArray = letter.reply.ContentAhead.Split('；');
        VerticalTextList[0].SetText(letter.Writer);
        VerticalTextList[0].ActiveWrittingIcon();
        yield return StartCoroutine(VerticalTextList[0].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(0.5f);
        while (showTextOrder < ContentArray.Length)
        {
            VerticalTextList[showTextOrder + 1].SetText(" " + ContentArray[showTextOrder]);
            VerticalTextList[showTextOrder + 1].ActiveWrittingIcon();
            // The icon leaves the previous slot (slot 0 on the first pass) as it appears on the
            // new one.
            VerticalTextList[showTextOrder].CancelWrittingIcon();
            SoundManager.Instance.PlaySound("写字声音", 1);
            yield return StartCoroutine(VerticalTextList[showTextOrder + 1].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
            yield return new WaitForSeconds(0.3f);
            showTextOrder++;
        }
        SoundManager.Instance.PlaySound("写字声音", 1);
        CancelAllWrittingIcon();
        // After the loop showTextOrder equals the part count, so with 2 parts slot 3 starts
        // animating as the place where the reply will be written.
        VerticalTextList[showTextOrder + 1].ActiveWrittingIcon();
        VerticalTextList[showTextOrder + 1].BegginTextAnimate();
        VerticalTextList[showTextOrder + 1].gameObject.SetActive(true);
        letterDisplay.ShowReplyOptions(letter.reply);
    }

    public void ShowTheRestOption(string Content)
    {
        StartCoroutine(DoShowTheRestOption(Content));
    }

    IEnumerator DoShowTheRestOption(string Content)
    {
        string[] ContentArray = Content.Split('；');
        // startOrder is where this part started; with 2 lines already written and 3 new parts, slots 3 to
        // 5 are filled.
        int startOrder = showTextOrder;
        while (showTextOrder < ContentArray.Length + startOrder)
        {
            VerticalTextList[showTextOrder + 1].CancelTextAnimate();
            VerticalTextList[showTextOrder + 1].SetText(ContentArray[showTextOrder - startOrder]);
            VerticalTextList[showTextOrder + 1].ActiveWrittingIcon();
            VerticalTextList[showTextOrder].CancelWrittingIcon();
            yield return StartCoroutine(VerticalTextList[showTextOrder + 1].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
            yield return new WaitForSeconds(0.3f);
            showTextOrder++;
        }
        CancelAllWrittingIcon();
        VerticalTextList[VerticalTextList.Count - 1].SetText(Player.Instance.PlayerName);
        VerticalTextList[VerticalTextList.Count - 1].ActiveWrittingIcon();
        yield return StartCoroutine(VerticalTextList[VerticalTextList.Count - 1].LineText.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(0.5f);
        CancelAllWrittingIcon();
        letterDisplay.ShowSendLetterComfirmBtn();
    }

    void CancelAllWrittingIcon()
    {
        foreach (LetterTextVertical vertical in VerticalTextList)
        {
            vertical.CancelWrittingIcon();
        }
    }



}
