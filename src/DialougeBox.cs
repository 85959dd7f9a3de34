/*
 * Plays one dialogue message in a UI box as a sequence of click-to-advance pages. DoWord sets the
 * box's background and name labels by speaker type and slides the box in. It expands bracketed
 * tags through DialogeManeger.WrodConvert, then types each page and waits for a left click before
 * the next. Update turns a click into the waitForClick flag only while the continue prompt is
 * ready, and the coroutine consumes that flag once per page. The box deactivates itself at the
 * end, which DialogeManeger checks to refuse overlapping dialogues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class DialougeBox : MonoBehaviour
{
    public TextManager textManager;
    public Text MyName;
    public Text NPCName;
    public Image Bg;
    public Sprite MyWordImg;
    public Sprite NPCWordImg;
    public Text CharacterRelationship;

    public UIAnimation ClickerContinue;
    UIAnimation UIanimator;

    /// <summary>
    /// True only from the end of the continue prompt's fade-in to the start of its fade-out; clicks
    /// outside that window are ignored.
    /// </summary>
    bool ClickerContinueIsReady;

    bool waitForClick = false;

    void Awake()
    {
        UIanimator = GetComponentInChildren<UIAnimation>();
    }

    private void Update()
    {

        if (ClickerContinueIsReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                waitForClick = true;
            }
        }
    }

    /// <summary>
    /// The box is activated here before any StartCoroutine call on this component, which Unity
    /// refuses on an inactive object; activation also lets Update poll clicks.
    /// </summary>
    void SetAllThing()
    {
        textManager.ClearAllText();
        ClickerContinueIsReady = false;
        gameObject.SetActive(true);
        ClickerContinue.gameObject.SetActive(false);
    }

    public IEnumerator DoWord(WordType wordType, string Word, string NpcName)
    {


        CharacterRelationship.gameObject.SetActive(false);
        SetAllThing();

        switch (wordType)
        {
            case WordType.Myword:
                Bg.sprite = MyWordImg;
                MyName.gameObject.SetActive(true);
                NPCName.gameObject.SetActive(false);
                break;
            case WordType.NPCWord:
                Bg.sprite = NPCWordImg;
                MyName.gameObject.SetActive(false);
                NPCName.gameObject.SetActive(true);
                NPCName.text = NpcName;
                break;
            case WordType.Character:
                Bg.sprite = NPCWordImg;
                MyName.gameObject.SetActive(false);
                NPCName.gameObject.SetActive(true);
                NPCName.text = NpcName;
                // Only favourite characters show the affection label; it was hidden at the start,
                // so for others it stays hidden.
                Character character = CharacterManager.Instance.GetCharacter(NpcName);
                if (character.IsFavorite)
                {
                    CharacterRelationship.text = "好感度:" + character.GetRelationship.ToString();
                    CharacterRelationship.gameObject.SetActive(true);
                }
                break;
        }
        // Fallback lookup on this object when no UIAnimation was found among the children.
        if (UIanimator == null)
        {
            UIanimator = GetComponent<UIAnimation>();
        }
        yield return StartCoroutine(UIanimator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 250));

        Word = DialogeManeger.Instance.WrodConvert(Word);
        // Pages are split at full-width semicolons, so "A；B" shows A, waits for a click, then
        // shows B.
        string[] sentence = Regex.Split(Word, "；");

        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(textManager.DoText(sentence[i], 0.02f));
            yield return StartCoroutine(ShowContinueText());
            while (waitForClick == false)
            {
                yield return null;
            }
            // Reset so that one click advances exactly one page.
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(UIanimator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Same flow as the other overload, but takes the Character directly. It sets the affection
    /// label from that Character before anything else and names the speaker with its character
    /// name; only Myword and NPCWord change the labels here.
    /// </summary>
    public IEnumerator DoWord(WordType wordType, string Word, Character cha)
    {
        if (cha.IsFavorite)
        {
            CharacterRelationship.text = "好感度:" + cha.GetRelationship.ToString();
            CharacterRelationship.gameObject.SetActive(true);
        }
        else
        {
            CharacterRelationship.gameObject.SetActive(false);
        }

        SetAllThing();
        switch (wordType)
        {
            case WordType.Myword:
                Bg.sprite = MyWordImg;
                MyName.gameObject.SetActive(true);
                NPCName.gameObject.SetActive(false);
                break;
            case WordType.NPCWord:
                Bg.sprite = NPCWordImg;
                MyName.gameObject.SetActive(false);
                NPCName.gameObject.SetActive(true);
                NPCName.text = cha.GetCharacterName;
                break;
        }

        if (UIanimator == null)
        {
            UIanimator = GetComponent<UIAnimation>();
        }
        yield return StartCoroutine(UIanimator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 250));


        Word = DialogeManeger.Instance.WrodConvert(Word);
        string[] sentence = Regex.Split(Word, "；");

        for (int i = 0; i < sentence.Length; i++)
        {
            yield return StartCoroutine(textManager.DoText(sentence[i], 0.02f));
            yield return StartCoroutine(ShowContinueText());
            while (waitForClick == false)
            {
                yield return null;
            }
            waitForClick = false;
            yield return StartCoroutine(HideContinueText());
        }
        yield return StartCoroutine(UIanimator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }

    IEnumerator ShowContinueText()
    {
            yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeIn(0.1f));
            ClickerContinueIsReady = true;
    }

    IEnumerator HideContinueText()
    {
        ClickerContinueIsReady = false;
            yield return StartCoroutine(ClickerContinue.GetComponent<UIAnimation>().FadeOut(0.1f));
        
    }
}
