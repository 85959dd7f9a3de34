/*
 * Shows a full-screen cover with at most one content group visible, then fades it in through
 * uIAnimation. Each Show* coroutine follows the same order: activate the cover, hide every child
 * group with SetAllDisable, enable the group it needs, then yield on the fade. A caller that
 * yields on one of them resumes only once the cover is opaque. ShowBlackImmedialy skips the fade
 * by setting the CanvasGroup alpha directly. ShowMoveToOuside picks the bicycle group or the plain
 * group from the player's 地图移动消耗 buff value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BlackCover : MonoBehaviour
{
    public UIAnimation uIAnimation;//动画

    //正常情况下应该显示的内容
    public GameObject MoveToOusideDisplay;
    public GameObject MoveToOusideBycicle;
    public GameObject Jiangjie;
    public GameObject SmallExam;
    public GameObject DayToNightAni;
    public GameObject OutsideActivity;
    public GameObject ClickContinue;

    /// <summary>
    /// Hidden on every show through NagtiveAllConditionText; nothing in this class turns these
    /// texts on.
    /// </summary>
    public List<Text> StudentConditionText;

    public Text ActivityText;
    public Text TipsText;
    public GameObject OnlyShowText;//只显示一些文字信息

    public Transform AboveCover;//盖在BlackCover上的组件

    public void ShowBlackImmedialy()
    {
        SetAllDisable();
        // Setting alpha to 1 makes the cover opaque at once, with no fade. If uIAnimation has no
        // CanvasGroup, the cover is only activated.
        if (uIAnimation.GetComponent<CanvasGroup>() != null) uIAnimation.GetComponent<CanvasGroup>().alpha = 1;
        gameObject.SetActive(true);

    }

    public IEnumerator ShowNomalBlackCover(float time)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        // Yielding on the started fade makes this coroutine end only when FadeIn has finished.
        yield return StartCoroutine(uIAnimation.FadeIn(time));
    }

    public IEnumerator ShowOnlyTextBlackCover(float time, string ShowText)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        // Writes into the first Text component found under OnlyShowText.
        OnlyShowText.GetComponentInChildren<Text>().text = ShowText;
        TipsText.gameObject.SetActive(false);
        yield return StartCoroutine(uIAnimation.FadeIn(time));
        // Timeline: cover fade of `time`, a 0.5 s pause, a 0.5 s text fade, then a 1 s hold. For
        // example, time = 0.3 keeps the caller waiting about 2.3 s.
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine(OnlyShowText.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Must run before the caller enables its chosen group, because it turns every group off,
    /// including TipsText and OnlyShowText.
    /// </summary>
    void SetAllDisable()
    {
        NagtiveAllConditionText();
        ClickContinue.SetActive(false);
        MoveToOusideBycicle.SetActive(false);
        DayToNightAni.SetActive(false);
        MoveToOusideDisplay.gameObject.SetActive(false);
        Jiangjie.gameObject.SetActive(false);
        SmallExam.gameObject.SetActive(false);
        TipsText.gameObject.SetActive(false);
        OutsideActivity.SetActive(false);
        OnlyShowText.SetActive(false);
    }

    void NagtiveAllConditionText()
    {
        foreach (Text t in StudentConditionText)
        {
            t.gameObject.SetActive(false);
        }
    }

    public IEnumerator ShowMoveToOuside(float time)
    {
        // A 地图移动消耗 value above zero shows the bicycle group. Zero or a negative value shows the
        // plain display group. TipsText is shown in both cases.
        if (Player.Instance.buffValue.地图移动消耗 > 0)
        {
            gameObject.SetActive(true);
            SetAllDisable();
            MoveToOusideBycicle.gameObject.SetActive(true);
            TipsText.gameObject.SetActive(true);
            yield return StartCoroutine(uIAnimation.FadeIn(time));
        }
        else
        {
            gameObject.SetActive(true);
            SetAllDisable();
            MoveToOusideDisplay.gameObject.SetActive(true);
            TipsText.gameObject.SetActive(true);
            yield return StartCoroutine(uIAnimation.FadeIn(time));
        }
    }

    public IEnumerator Showjiangjie(float time)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        Jiangjie.gameObject.SetActive(true);
        yield return StartCoroutine(uIAnimation.FadeIn(time));
    }

    public IEnumerator ShowSmallExam(float time)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        SmallExam.gameObject.SetActive(true);
        yield return StartCoroutine(uIAnimation.FadeIn(time));
    }

    public IEnumerator ShowNightToDay(float time)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        DayToNightAni.gameObject.SetActive(true);
        TipsText.gameObject.SetActive(true);
        yield return StartCoroutine(uIAnimation.FadeIn(time));
    }

    public IEnumerator ShowOutsideActivityToDay(float time)
    {
        gameObject.SetActive(true);
        SetAllDisable();
        OutsideActivity.gameObject.SetActive(true);
        TipsText.gameObject.SetActive(true);
        yield return StartCoroutine(uIAnimation.FadeIn(time));
    }
}
