/*
 * Makes an ad button bob up and down and sends its click to the matching AdManager show method.
 */
using UnityEngine;

public class AdsButton : MonoBehaviour
{
    private float time = 0f;
    private float floattingSpeed = 0.003f;
    private float floattingPeriod = 0.3f;
    private bool isUP = true;
    public bool isAutoMoving = false;
    public AdsType adsType;

    private void Update() {
        // Moves a fixed amount per frame, so each swing depends on frame rate. At 60 fps it lasts
        // about 18 frames × 0.003 = 0.054 units.
        if (isAutoMoving == true)
        {
            if (isUP == true)
                transform.Translate(Vector2.up * floattingSpeed);
            else
                transform.Translate(Vector2.down * floattingSpeed);
            time += Time.deltaTime;
            if (time >= floattingPeriod)
            {
                time = 0;
                isUP = !isUP;
            }
        }
    }

    public void ClickAdsBtn()
    {
        switch (adsType)
        {
            // Only this type starts an ad.
            case AdsType.获得体力:
                AdManager.Instance.ShowActionpointRewardAd();
                break;
            case AdsType.获得生长值:
                break;
            case AdsType.直接获得鱼:
                break;
            default:
                break;
        }



    }

}
