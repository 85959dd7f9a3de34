/*
 * Panel promoting another game. It slides in from below and fades out to close. Its download
 * button opens an app-scheme link when AppCheck reports the package installed, and otherwise a web
 * page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameRecommandPanel : MonoBehaviour
{
    public UIAnimation Animator;
    public void CloseThis()
    {
        StartCoroutine(DoCloseThis());
    }
    IEnumerator DoCloseThis()
    {
        yield return StartCoroutine(Animator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }
    public void GotoDowmload()
    {

        // The app-scheme link needs the handling app to be present, hence the check before
        // choosing which link to open.
        if (AppCheck.CheckApkInstall.CheckKuaibaoPackage())
        {
            Application.OpenURL("hykb://openTopic?type=gamedetail&gameId=YOUR_RECOMMENDED_GAME_ID");
        }
        else
        {
            Application.OpenURL("https://www.3839.com/a/YOUR_RECOMMENDED_GAME_ID.htm");
        }
    }
    public void ShowThis()
    {
        gameObject.SetActive(true);
        StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
    }
}
