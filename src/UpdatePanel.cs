/*
 * Update prompt. SetUpdatePanel shows the tip text and picks buttons by UpdateType: a forced
 * update hides the next-time button, and a soft one shows both. GotoUpdate opens the game page
 * through the app scheme when AppCheck finds the package, else a web page. CloseThis fades out and
 * then hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpdatePanel : MonoBehaviour
{
    public Text Content;
    public GameObject NextTime;
    public GameObject ToUpdate;
    public UIAnimation Animator;
    public void SetUpdatePanel(UpdateType updateType,string Tips)
    {
        gameObject.SetActive(true);
        Content.text = Tips;
        // Any other UpdateType leaves both buttons in whatever state they were already in.
        switch (updateType)
        {
            case UpdateType.强更:
                ToUpdate.SetActive(true);
                NextTime.gameObject.SetActive(false);
                break;
            case UpdateType.弱更:
                NextTime.gameObject.SetActive(true);
                ToUpdate.SetActive(true);
                break;
        }
    }
    public void GotoUpdate()
    {

        if (AppCheck.CheckApkInstall.CheckKuaibaoPackage())
        {
            Application.OpenURL("hykb://openTopic?type=gamedetail&gameId=YOUR_GAME_ID");
        }
        else
        {
            Application.OpenURL("https://www.3839.com/a/YOUR_GAME_PAGE_ID.htm");
        }
    }
    public void CloseThis()
    {
        StartCoroutine(DoCloseThis());
    }
    IEnumerator DoCloseThis()
    {
        yield return StartCoroutine(Animator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }
}
