/*
 * Confirmation panel for ending the day. Its buttons stay locked while it slides in. Confirming
 * calls GameManager.DayEnd, and the panel then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DayEndPanel : MonoBehaviour
{
    public UIAnimation animator;

    public List<Button> buttons;
    public void ShowThis()
    {
        gameObject.SetActive(true);
        StartCoroutine(DoShowThis());
    }

    private IEnumerator DoShowThis()
    {
        // Locking the buttons until the slide finishes prevents a choice while the panel is still
        // moving.
        foreach (Button button in buttons)
        {
            button.interactable = false;
        }

        yield return StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 150));
        foreach (Button button in buttons)
        {
            button.interactable = true;
        }

    }
    public void Cancel()
    {
        // Destroys the whole GameObject, so each panel instance can be shown only once.
        Destroy(gameObject);
    }
    public void Yes()
    {
        // The buttons are locked again so Yes cannot trigger DayEnd twice during the 0.3 s delay.
        foreach(Button button in buttons)
        {
            button.interactable = false;
        }
        GameManager.Instance.DayEnd();
        // Invoke finds Cancel by its string name, so renaming that method silently stops the panel
        // from closing.
        Invoke("Cancel",0.3f);
        
    }






}
