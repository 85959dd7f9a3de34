/*
 * Every frame, writes the player's current fame and a tier label chosen by fixed thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFameText : MonoBehaviour
{
    public Text text;
    public Text FameLevel;
    void Update()
    {
        text.text = "名气：" + Player.Instance.Fame.ToString();

        // Tiers are half-open ranges: below 200, 200 to 599, 600 to 999, 1000 to 1499, and 1500 or
        // more. For example, fame 600 gets the third label and 1499 the fourth.
        if (Player.Instance.Fame < 200)
        {
            FameLevel.text = "（默默无名）";
        }
        else if (Player.Instance.Fame < 600 && Player.Instance.Fame >= 200)
        {
            FameLevel.text = "（小有名气）";
        }
        else if (Player.Instance.Fame < 1000 && Player.Instance.Fame >= 600)
        {
            FameLevel.text = "（声名鹊起）";
        }
        else if (Player.Instance.Fame < 1500 && Player.Instance.Fame >= 1000)
        {
            FameLevel.text = "（赫赫有名）";
        }
        else
        {
            FameLevel.text = "（家喻户晓）";
        }
    }
}
