/*
 * Consent panel for the privacy and service agreements. The two open methods show one agreement
 * page and hide the main view and the other page, and ReturnToMain restores the main view. Reject
 * quits the app. Accept stores consent, waits for AdManager's permission routine, then fades out
 * and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InformationProtectPanel : MonoBehaviour
{
    public UIAnimation animator;
    public GameObject main;
    public GameObject yinsixieyi;
    public GameObject fuwuxieyi;
    public GameObject ReturnBtn;
    public void Openyinsixieyi()
    {
        yinsixieyi.gameObject.SetActive(true);
        fuwuxieyi.SetActive(false);
        main.gameObject.SetActive(false);
        ReturnBtn.SetActive(true);
    }
    public void Openfuwuxieyi()
    {
        fuwuxieyi.gameObject.SetActive(true);
        yinsixieyi.SetActive(false);
        main.gameObject.SetActive(false);
        ReturnBtn.SetActive(true);
    }
    public void ReturnToMain()
    {
        fuwuxieyi.gameObject.SetActive(false);
        yinsixieyi.SetActive(false);
        main.gameObject.SetActive(true);
        ReturnBtn.SetActive(false);
    }
    public void Reject()
    {
        Application.Quit();
        
    }
    public void Accept()
    {
        StartCoroutine(DoAccept());
    }
    IEnumerator DoAccept()
    {
        // The consent flag is written before the permission routine runs, so it is saved even if
        // the panel never finishes closing.
        PlayerPrefs.SetInt("接受信息保护政策", 1);
        yield return StartCoroutine(AdManager.Instance.NewAskingpermissionRoutine());
        yield return StartCoroutine(animator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }
}
