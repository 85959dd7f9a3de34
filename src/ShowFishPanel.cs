/*
 * Shows the result of a catch through three entry points: a plain reveal, a success reveal and a
 * failure reveal. Each entry point activates the panel, resets both flags, hides the detail
 * elements and starts a coroutine. The coroutine brings the elements in stage by stage at 0.3 s
 * intervals and ends by setting IsReadyToClick and showing the continue button. Continue sets
 * isContinue, and Update then hands control to FishingPanel.ShowFinalWord.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowFishPanel : MonoBehaviour
{
    public UIAnimation animator;
    public Text Title;
    public Image FishImg;
    public GameObject FishNameObj;
    public Text FishNameText;
    public Text FishWeightText;
    public GameObject fishNutrition;
    public Text AdsText;
    /// <summary>
    /// Set only at the end of a reveal coroutine. Together with isContinue it gates the hand-off in
    /// Update.
    /// </summary>
    private bool IsReadyToClick;

    private bool isContinue;
    public FishingPanel fishingPanel;
    public GameObject ShowAdsBtn;
    public GameObject ContinueBtn;
    public Sprite Rubish;

    void Update()
    {
        // Both flags stay true until one of the Show methods resets them, so ShowFinalWord is
        // called on every frame in between.
        if (IsReadyToClick && isContinue)
        {
            fishingPanel.ShowFinalWord();
        }
    }
    /// <summary>
    /// Reveals the panel's elements in order without setting any text, image or buttons, so
    /// whatever those fields already hold is shown.
    /// </summary>
    public void ShowGetFishTem()
    {
        this.gameObject.SetActive(true);
        IsReadyToClick = false;
        isContinue = false;

        FishNameObj.SetActive(false);

        FishWeightText.gameObject.SetActive(false);
        fishNutrition.SetActive(false);
        StartCoroutine(DoShowAnimator());
    }
    public void ShowGetFishSuccess()
    {
        this.gameObject.SetActive(true);
        IsReadyToClick = false;
        isContinue = false;
        FishNameObj.SetActive(false);

        FishNameText.text = FishingManager.Instance.GetCurrentFishName();

        FishWeightText.gameObject.SetActive(false);
        fishNutrition.SetActive(false);
        AdsText.gameObject.SetActive(false);

        // Both buttons start hidden, so nothing here can be pressed until the coroutine finishes
        // its reveal.
        ShowAdsBtn.SetActive(false);
        ContinueBtn.SetActive(false);
        StartCoroutine(DoShowGetFishSuccess());
    }

    IEnumerator DoShowGetFishSuccess()
    {
        FishingManager.Instance.GetCurrentFish();
        SoundManager.Instance.PlaySound("钓上鱼了", 0.5f);

        Title.text = "恭喜！";
        FishImg.sprite = GameManager.Instance.GetGoodImg(FishingManager.Instance.GetCurrentFishName());
        // Each stage waits for the one before. The panel scales in over 0.3 s, then name, weight
        // and nutrition appear 0.3 s apart, so the continue button shows about 1.2 s after the
        // call.
        yield return StartCoroutine(animator.ScaleIn(0.3f));

        FishNameText.text = FishingManager.Instance.GetCurrentFishName();
        FishNameObj.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        FishWeightText.gameObject.SetActive(true);
        FishWeightText.text = "重" + FishingManager.Instance.GetCurrentFishWeight() + "Kg";
        yield return new WaitForSeconds(0.3f);

        fishNutrition.GetComponent<Text>().text = "营养价值：" + FishingManager.Instance.GetCurrentFishNutrition().ToString();
        fishNutrition.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        // Update acts only once this is true, so the hand-off always waits for the full reveal.
        IsReadyToClick = true;
        ContinueBtn.SetActive(true);
    }

    /// <summary>
    /// Failure path: shows the Rubish sprite and fixed texts instead of any data from
    /// FishingManager.
    /// </summary>
    public void ShowGetFishFailiue()
    {
        this.gameObject.SetActive(true);
        IsReadyToClick = false;
        isContinue = false;
        FishNameObj.SetActive(false);

        FishWeightText.gameObject.SetActive(false);
        ShowAdsBtn.SetActive(false);
        ContinueBtn.SetActive(false);
        AdsText.gameObject.SetActive(false);
        fishNutrition.SetActive(false);
        StartCoroutine(DoShowGetFishFailiue());

    }
    IEnumerator DoShowGetFishFailiue()
    {
        SoundManager.Instance.PlaySound("钓上鱼了", 0.5f);

        Title.text = "额。。。";
        FishImg.sprite = Rubish;
        yield return StartCoroutine(animator.ScaleIn(0.3f));

        FishNameText.text = "一堆垃圾";
        FishNameObj.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        // When IsGainFishByAdsToday is true, the ad text and ad button are offered alongside
        // continue. Otherwise the nutrition line is reused to show a fixed message.
        if (GameManager.Instance.IsGainFishByAdsToday)
        {
            fishNutrition.SetActive(false);
            AdsText.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            IsReadyToClick = true;
        ContinueBtn.SetActive(true);
            ShowAdsBtn.SetActive(true);
        }
        else
        {
            fishNutrition.GetComponent<Text>().text = "也算是为保护环境做贡献了" ;
            fishNutrition.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            IsReadyToClick = true;
            ContinueBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Used by ShowGetFishTem. It has the same timing as the success path but changes no content.
    /// </summary>
    IEnumerator DoShowAnimator()
    {
        yield return StartCoroutine(animator.ScaleIn(0.3f));

        FishNameObj.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        FishWeightText.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        fishNutrition.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        IsReadyToClick = true;
        ContinueBtn.SetActive(true);
    }


    /// <summary>
    /// Only requests the reward ad. This method sets neither flag.
    /// </summary>
    public void ShowGainFishAds()
    {
        AdManager.Instance.ShowFishRewardAd();
    }
    /// <summary>
    /// Sets the second flag that Update checks. It takes effect only once IsReadyToClick is also
    /// true.
    /// </summary>
    public void Continue()
    {
        isContinue = true;
    }

}
