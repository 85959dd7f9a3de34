/*
 * Opening sequence: it activates itself, fades the title text in and out, then fades away the
 * black cover. Callers await it as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DemoBeggin : MonoBehaviour
{
    public UIAnimation TextAni;




    public UIAnimation BlackCover;
    public IEnumerator GameBegginAni()
    {
        gameObject.SetActive(true);      
        yield return StartCoroutine(TextAni.FadeInAndOut(1,1));
        yield return StartCoroutine(BlackCover.FadeOut(1));
    }

}
