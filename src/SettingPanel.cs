/*
 * When shown, the settings panel syncs the sound toggle from a value stored in PlayerPrefs and
 * slides in. Its buttons grant stats, money, fame or action points, open the exchange panel and
 * set sound muting. Restarting goes through two confirmations on the same two buttons.
 * SetRestartGame swaps the normal view for the restart view, ComfirmFirst rebinds the buttons with
 * their roles swapped, and only ComfirmSecond calls GameManager.Instance.RestartGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : MonoBehaviour
{
    public GameObject Normal;
    public GameObject RestarPanel;

    public Text RestartContent;
    public Button RestartLeft;
    public Button RestartRight;

    public UIAnimation animator;

    public Toggle toggle;

    public void ShowSettingPanel()
    {

        // The stored value is 1 for on and 0 for off; any other value leaves the toggle as it was.
        // With no key, the setting defaults to on and is saved.
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {
                toggle.isOn = true;
            }
            else if (soundSetting == 0)
            {
                toggle.isOn = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("音效", 1);
            toggle.isOn = true;
        }


        StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 200));
    }

    /// <summary>
    /// These grant fixed amounts: 50 experience to one property, 500 money, 30 fame or 50 action
    /// points.
    /// </summary>
    public void Add教学()
    {
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.教, 50, false);
    }

    public void Add种田()
    {
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.农, 50, false);
    }


    public void Add钓鱼()
    {
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, 50, false);
    }

    public void Add厨艺()
    {
        Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.厨, 50, false);

    }
    public void Add钱()
    {
        Player.Instance.GainMoneyAndSound(500);

    }

    public void Add名()
    {
        Player.Instance.GainFame(30);
    }
    public void Add体力()
    {
        Player.Instance.ActionPointRecover(50);
    }


    public void OpenExchangePanel()
    {
        UIPanelManager.Instantce.ShowInGameExchangePanel();
    }

    public void SetSoundMute()
    {
        // Passes the toggle state straight through; what true means is decided inside
        // SoundManager.SoundMute.
        SoundManager.Instance.SoundMute(toggle.isOn);

    }












    //关闭设置面板
    public void FadeOut()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoFadeOut());
    }

    public IEnumerator DoFadeOut()
    {
        // Destroy waits until the fade has finished, so the animation plays out fully.
        yield return StartCoroutine(animator.FadeOut(0.3f));
        Destroy(gameObject);
    }


    //重新开始游戏
    public void SetRestartGame()
    {
        Normal.gameObject.SetActive(false);
        RestarPanel.gameObject.SetActive(true);
        RestartContent.text = "重开游戏会丢失目前的所有进度，确定嘛？";


        // Old listeners are removed so that repeated visits do not stack calls on the button.
        RestartLeft.onClick.RemoveAllListeners();
        RestartLeft.GetComponentInChildren<Text>().text = "算了吧";
        RestartLeft.onClick.AddListener(() =>
        {
            OpenNormal();
        });


        RestartRight.GetComponentInChildren<Text>().text = "确定";
        RestartRight.onClick.RemoveAllListeners();
        RestartRight.onClick.AddListener(() =>
        {
            ComfirmFirst();
        });

    }

    public void OpenNormal()
    {
        RestarPanel.SetActive(false);
        Normal.gameObject.SetActive(true);
    }

    public void ComfirmFirst()
    {
        RestartContent.text = "真的确定？";
        RestartLeft.onClick.RemoveAllListeners();
        RestartLeft.GetComponentInChildren<Text>().text = "真的";
        RestartLeft.onClick.AddListener(() =>
        {
            ComfirmSecond();
        });


        // The roles swap here: the right button now cancels, so pressing the same button twice in
        // a row returns to the normal view instead of restarting.
        RestartRight.GetComponentInChildren<Text>().text = "算了吧";
        RestartRight.onClick.RemoveAllListeners();
        RestartRight.onClick.AddListener(() =>
        {
            OpenNormal();
        });

    }

    public void ComfirmSecond()
    {
        GameManager.Instance.RestartGame();
    }

}
