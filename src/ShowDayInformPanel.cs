/*
 * Announces the start of a day by playing a sound and then fading a banner in and out with the day
 * string from GameManager.Instance.Timer. Exam days, graduation days and the first and last days
 * of a holiday use the long banner with a suffix; other days use the short banner with only the
 * date. The three overloads differ only in what follows the banner. One shows a dialogue line from
 * "我", one does the same but passes a callback to the dialogue, and one shows no dialogue. Each of
 * them destroys the panel 0.2 seconds later through Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowDayInformPanel : MonoBehaviour
{
    /// <summary>
    /// ShortDisplay is used for ordinary days and LongDisplay for days with a suffix; each branch
    /// activates one and hides the other.
    /// </summary>
    public UIAnimation ShortDisplay;
    public UIAnimation LongDisplay;


    /// <summary>
    /// This is a coroutine, so callers must run it with StartCoroutine, and they can yield on it to
    /// wait for the banner to finish.
    /// </summary>
    public IEnumerator ShowDayInform(string word)
    {
        SoundManager.Instance.PlaySound("公鸡打鸣", 0.5f);
        // The day checks run in order; the 中考日 case shows "毕业日" as its suffix.
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.考试日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr()+"  考试日";
            // Waits for the whole fade in and out before the dialogue appears.
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  毕业日";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if(GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期第一天)|| GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期最后一天))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  假期";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }

        else
        {
            ShortDisplay.gameObject.SetActive(true);
            LongDisplay.gameObject.SetActive(false);
            ShortDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr();
            yield return StartCoroutine(ShortDisplay.FadeInAndOut(0.7f, 1.25f));
        }

       
        // No callback is passed here; the overload that takes an action forwards it in this spot.
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我",null );
        // Invoke finds the method by its string name, so this must match DestroyThisLater exactly.
        Invoke("DestroyThisLater", 0.2f);
    }


    /// <summary>
    /// Same flow as the one-argument overload, except that action is handed to ShowDialogue instead
    /// of being run here.
    /// </summary>
    public IEnumerator ShowDayInform(string word,System.Action action)
    {
        SoundManager.Instance.PlaySound("公鸡打鸣", 0.5f);
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.考试日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  考试日";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  毕业日";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期第一天) || GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期最后一天))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  假期";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else
        {
            ShortDisplay.gameObject.SetActive(true);
            LongDisplay.gameObject.SetActive(false);
            ShortDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr();
            yield return StartCoroutine(ShortDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, word, "我", action);
        Invoke("DestroyThisLater", 0.2f);
    }


    /// <summary>
    /// With no word, no dialogue opens; the panel only plays the banner and removes itself.
    /// </summary>
    public IEnumerator ShowDayInform()
    {
        SoundManager.Instance.PlaySound("公鸡打鸣", 0.5f);

        Debug.Log(GameManager.Instance.Timer.GetCurrentDayTimeProcess());
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.考试日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  考试日";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  毕业日";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期第一天) || GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期最后一天))
        {
            ShortDisplay.gameObject.SetActive(false);
            LongDisplay.gameObject.SetActive(true);
            LongDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr() + "  假期";
            yield return StartCoroutine(LongDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        else
        {
            ShortDisplay.gameObject.SetActive(true);
            LongDisplay.gameObject.SetActive(false);
            ShortDisplay.GetComponentInChildren<Text>().text = GameManager.Instance.Timer.GetDisplayDayStr();
            yield return StartCoroutine(ShortDisplay.FadeInAndOut(0.7f, 1.25f));
        }
        Invoke("DestroyThisLater", 0.2f);
    }

   



    /// <summary>
    /// Called only through Invoke by name, so a search for direct callers finds none.
    /// </summary>
    void DestroyThisLater()
    {
        Destroy(gameObject);
    }








}
