/*
 * Shows a reward panel that slides up 150 units from below, with MoneyGame visible only when
 * IsFirstTime is true. Closing fades the panel out and then destroys its object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EveryearRewardPanel : MonoBehaviour
{
    public UIAnimation animator;
    public GameObject MoneyGame;
    public void ShowThisPanel(bool IsFirstTime)
    {
        if (IsFirstTime)
        {
            MoneyGame.SetActive(true);
        }
        else
        {
            MoneyGame.SetActive(false);
        }
        gameObject.SetActive(true);
        StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 150));
    }
    public void ClosePanel()
    {
        StartCoroutine(DoClosePanel());
    }
    IEnumerator DoClosePanel()
    {
        yield return StartCoroutine(animator.FadeOut(0.3f));
        // Destroy runs only after the fade coroutine finishes, so the panel is gone afterwards and
        // cannot be shown again.
        Destroy(gameObject);
    }
}
