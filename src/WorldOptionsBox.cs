/*
 * Shows world options in a box of display slots. It hides every slot, fills one slot per option in
 * order numbered from 1, then fades the box in and only afterwards unlocks all slots for clicks.
 * HideOption locks every slot before fading out, so no option can be picked mid-fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class WorldOptions
{
    public List<WorldSingleOption> WorldOptionsList;
}
public class WorldOptionsBox : MonoBehaviour
{
    public List<WorldOptionDisplay> worldOptionDisplaysList;

    public void SetAndShowWorldOptions(List<WorldSingleOption> worldSingleOptions)
    {
        Debug.Log("worldSingleOptions.Count" + worldSingleOptions.Count);
        // More than three options only logs an error, and nothing is trimmed from the list.
        if (worldSingleOptions.Count>3)
        {
            Debug.LogError("选项数量超出上限");
        }
        foreach (WorldOptionDisplay worldOptionDisplay in worldOptionDisplaysList)
        {
            worldOptionDisplay.gameObject.SetActive(false);
        }
        int i = 0;
        foreach (WorldSingleOption worldSingleOption in worldSingleOptions)
        {
            worldOptionDisplaysList[i].gameObject.SetActive(true);
            worldOptionDisplaysList[i].SetWorldOptions(worldSingleOption, i + 1);
            i++;
        }
        gameObject.SetActive(true);
        StartCoroutine(ShowOption());
    }
    public IEnumerator ShowOption()
    {
        yield return StartCoroutine(GetComponent<UIAnimation>().FadeIn(0.2f));
        // All slots are unlocked, including ones left inactive above, and inactive objects receive
        // no pointer clicks.
        foreach (WorldOptionDisplay worldOptionDisplay in worldOptionDisplaysList)
        {
            worldOptionDisplay.ReadyForClick();
        }
    }
    public IEnumerator HideOption()
    {
        foreach (WorldOptionDisplay worldOptionDisplay in worldOptionDisplaysList)
        {
            worldOptionDisplay.LockForClick();
        }
        yield return StartCoroutine(GetComponent<UIAnimation>().FadeOut(0.3f));
    }
}
