/*
 * Spawns one UIAnimation per string under this transform, 0.5 s apart. TextShowAni2 runs as a
 * coroutine on each spawned object itself, so its animation is tied to that object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用来显示一次带动画的text
/// </summary>
public class TextShower : MonoBehaviour
{
    public UIAnimation TextShowerSingleTextPrefabs;
    public void ShowTexts(List<string> texts)
    {
        StartCoroutine(DoShowTexts(texts));
    }

    IEnumerator DoShowTexts(List<string> texts)
    {
        foreach (var item in texts)
        {
            UIAnimation TemUIAni = Instantiate(TextShowerSingleTextPrefabs, transform);
            TemUIAni.StartCoroutine(TemUIAni.TextShowAni2(item, 0.1f,2,0.5f));
            yield return new WaitForSeconds(0.5f);
        }
    }

}
