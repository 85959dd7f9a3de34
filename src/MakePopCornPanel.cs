/*
 * A popcorn popup that slides in on ShowThis and, on CloseThis, fades out and destroys itself.
 * MakePop spends 3 玉米 and 20 action points to run a long activity. That activity records the
 * global flag, gives 6 爆米花, closes all panels and ends with a dialogue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MakePopCornPanel : MonoBehaviour
{
    public UIAnimation animator;

    public void ShowThis()
    {
        gameObject.SetActive(true);
        StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.2f, 150));
    }

    public void CloseThis()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoCloseThis());

    }

    private System.Collections.IEnumerator DoCloseThis()
    {
        yield return StartCoroutine(animator.FadeOut(0.3f));
        Destroy(this.gameObject);
    }

    public void MakePop()
    {
        SoundManager.Instance.PlayComfirmSound();
        // The corn is taken first and the 3 玉米 are given back if the 20 action points cannot be
        // paid.
        if (InventoryManager.Instance.LoseGood("玉米", 3))
        {
            if (Player.Instance.TryConsumAction(20))
            {
                // The three callbacks are passed to LongTimeActivity in this order: the cooking
                // sound, then the rewards and panel teardown, then the closing dialogue.
                UIPanelManager.Instantce.LongTimeActivity(
                    () =>
                    {
                        SoundManager.Instance.MusicBegginAndFadeOut("炒菜", 0.7f, 1f);
                    },
                    () =>
                    {
                        GameManager.Instance.AddGlobalTime(GlobalString.做过爆米花了, 1);
                        InventoryManager.Instance.GainGoodAndDisplay("爆米花", 6);
                        UIPanelManager.Instantce.DestroyAllPanel();
                    },
                    () =>
                    {
                        DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "哇，这些爆米花好香啊，早上去带给同学们吃吧。", "我");
                    }
                );

            }
            else
            {
                InventoryManager.Instance.GainGood("玉米", 3);
            }
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("玉米库存不足！");
        }

    }
}
