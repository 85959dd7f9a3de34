/*
 * Runs the casting step of fishing. After Begging, the first frame the left mouse button is held
 * freezes the strength bar, and the frame it shows decides the cast quality. That quality sets the
 * fish generation factor and is passed on to the fishing panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BeforeFishing : MonoBehaviour
{
    public Animator StrengthBar;
    public GameObject CastingAni;
    public GameObject StandingAni;
    public UIAnimation ShowResultText;
    public GameObject TipText;

    public FishingPanel fishingPanel;

    private bool IsReadyToClick = false;

    // Update is called once per frame
    void Update()
    {
        // GetMouseButton stays true while the button is held, so clearing the flag is what limits
        // it to one cast per Begging call.
        if (IsReadyToClick == true)
        {
            if (Input.GetMouseButton(0))
            {
                ClickThis();
                IsReadyToClick = false;
            }
        }
    }


    public void Begging()
    {
        IsReadyToClick = true;
        StrengthBar.gameObject.SetActive(true);
        TipText.SetActive(true);
    }


    public void ClickThis()
    {
        SoundManager.Instance.PlaySound("抛竿", 1f);

        StrengthBar.speed = 0;
        // Takes the bar's frame number from its sprite name with "scrollbar" removed;
        // "scrollbar16" gives 16. A sprite named any other way makes int.Parse throw.
        int order = int.Parse(StrengthBar.GetComponent<Image>().sprite.name.Replace("scrollbar", ""));
        StandingAni.gameObject.SetActive(false);
        CastingAni.gameObject.SetActive(true);
        TipText.SetActive(false);
        FishingStrength fishingstrength;
        // 20 gives factor 1, 18–19 give 0.8, 14–17 give 0.6, and any other value, below 14 or
        // above 20, gives 0.4.
        if (order == 20)
        {
            ShowResultText.GetComponent<Text>().text = "超完美！";
            fishingstrength = FishingStrength.超完美;
            FishingManager.Instance.GenerateCurrentFish(1);
        }
        else if (order > 17 && order <= 19)
        {
            ShowResultText.GetComponent<Text>().text = "还不错！";
            fishingstrength = FishingStrength.还不错;
            FishingManager.Instance.GenerateCurrentFish(0.8f);
        }
        else if (order > 13 && order <= 17)
        {
            ShowResultText.GetComponent<Text>().text = "一般般！";
            fishingstrength = FishingStrength.一般般;
            FishingManager.Instance.GenerateCurrentFish(0.6f);
        }
        else
        {
            ShowResultText.GetComponent<Text>().text = "不给力！";
            fishingstrength = FishingStrength.不给力;
            FishingManager.Instance.GenerateCurrentFish(0.4f);
        }

        StartCoroutine(ShowResultText.ScaleToNormal(1.5f, 0.3f, 0.3f));
        fishingPanel.StartFishing3(fishingstrength);



    }
}
