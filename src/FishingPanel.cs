/*
 * Runs one fishing session as a chain of dialogues and panel transitions. StarFishing1 resets the
 * result and prompts the cast. After that dialogue, the background slides in and beforeFishing
 * begins. StartFishing3 reacts to the cast strength, then goes through a long-activity transition
 * to StartFishing4, which swaps to getFishPanel and marks it ready. ShowGetFishPanel shows success
 * or failure according to GetFishSuccess, and ShowFinalWord closes the session with a remark and
 * destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishingPanel : MonoBehaviour
{
    public UIAnimation PanelBg;
    public BeforeFishing beforeFishing;
    public GetFishPanel getFishPanel;
    public ShowFishPanel showFishPanel;
    /// <summary>
    /// Reset by StarFishing1 and set true by GainFishByAds; ShowGetFishPanel and ShowFinalWord
    /// branch on it.
    /// </summary>
    public bool GetFishSuccess;

    /// <summary>
    /// On success, picks a random line for the caught species and awards 渔 experience from an
    /// integer range whose maximum is excluded, such as 15–19 for 禾花鱼. A name outside the four
    /// listed gets no line and no experience. On failure, only a remark is shown. The panel
    /// destroys itself in every case.
    /// </summary>
    public void ShowFinalWord()
    {
        if (GetFishSuccess)
        {
            string str = "";
            switch (FishingManager.Instance.GetCurrentFishName())
            {
                case "禾花鱼":
                    string[] str1 = { "哈哈，一条禾花鱼上钩啦，虽然吃起来很多刺，但是总比钓上垃圾好。", "钓上了一条禾花鱼，晚上要不把它清蒸了吧。", "钓上了鱼，就算是最普通的鱼也是十分开心的。" };
                    str = str1[Random.Range(0, str1.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, Random.Range(15, 20), true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, str, "我");
                    break;
                case "鲫鱼":
                    string[] str2 = { "哇，钓上了一条鲫鱼，感觉今天赚到了。", "这条鲫鱼，如果能拿来做豆腐鱼汤那就是绝好的了。", "来了条鲫鱼，肯定是个很好的预兆。" };
                    str = str2[Random.Range(0, str2.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, Random.Range(18, 23), true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, str, "我");
                    break;
                case "鲈鱼":
                    string[] str3 = { "太棒了，来了条鲈鱼，今儿有口福了。", "哇偶，今天运气可真好，居然钓到鲈鱼了。", "哈哈，一条活蹦乱跳的鲈鱼，看到就流口水了。" };
                    str = str3[Random.Range(0, str3.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, Random.Range(20, 26), true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, str, "我");
                    break;
                case "桂花鱼":
                    string[] str4 = { "钓到桂花鱼了。。我也太厉害了吧。", "这是要发了吗，桂花鱼市场上卖很贵的。", "芜湖，超漂亮的一条桂花鱼，到底是自己吃还是拿去卖呢。" };
                    str = str4[Random.Range(0, str4.Length)];
                    Player.Instance.GainPlayerPropertyExperience(PlayerPropertyType.渔, Random.Range(23, 29), true);
                    DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, str, "我");
                    break;
                default:
                    break;
            }
        }
        else
        {
            string[] str1 = { "看来最近环境污染越来越严重了，连这么安静的湖水里都飘着垃圾。", "害，那么美丽的湖水，都被垃圾糟蹋了。", "下次带孩子们一起来打捞水里的垃圾吧。" };
            string str = str1[Random.Range(0, str1.Length)];
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, str, "我");
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Forces a success and goes straight to the success view, without the hook check.
    /// </summary>
    public void GainFishByAds()
    {
        GetFishSuccess = true;
        showFishPanel.ShowGetFishSuccess();
    }
    /// <summary>
    /// Hides the catch panel before showing the result view.
    /// </summary>
    public void ShowGetFishPanel()
    {
        getFishPanel.gameObject.SetActive(false);
        if (GetFishSuccess)
        {
            showFishPanel.ShowGetFishSuccess();

        }
        else
        {
            showFishPanel.ShowGetFishFailiue();
        }
    }

    public void StarFishing1()
    {
        GetFishSuccess = false;
        // StartFishing2 runs as the dialogue callback, so the background slides in only after this
        // dialogue is closed.
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "要开始钓鱼了是吗，那现在准备抛竿吧。", "我", StartFishing2);
    }

    private void StartFishing2()
    {
        StartCoroutine(DoStartFishing2());
    }

    IEnumerator DoStartFishing2()
    {
        // Waits for the background slide coroutine to finish before beforeFishing begins.
        yield return StartCoroutine(PanelBg.MoveInFixDistance(MoveInDerection.从下, 0.3f, 300f));
        beforeFishing.Begging();
    }

    public void StartFishing3(FishingStrength fishingStrength)
    {
        string str = "";
        switch (fishingStrength)
        {
            case FishingStrength.一般般:
                str = "这次抛竿感觉抛得一般。。";
                break;
            case FishingStrength.不给力:
                str = "不给力啊，怎么才抛了那么点距离。。";
                break;
            case FishingStrength.超完美:
                str = "哈哈，感觉这一杆抛得够远的了。";
                break;
            case FishingStrength.还不错:
                str = "嗯，这一杆抛得不错，挺远的了。";
                break;
            default:
                break;
        }
        // After the remark, VeryLongTimeActivity receives null, a callback that hides the
        // background, StartFishing4 and 1f, in that order.
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, str, "我", () => UIPanelManager.Instantce.VeryLongTimeActivity(null, () => PanelBg.gameObject.SetActive(false), StartFishing4, 1f));
    }

    public void StartFishing4()
    {
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "好像有鱼儿上钩啦！", "我", ()=> StartCoroutine(DoStartFishing4()));
    }

    IEnumerator DoStartFishing4()
    {
        beforeFishing.gameObject.SetActive(false);
        getFishPanel.gameObject.SetActive(true);
        yield return StartCoroutine(PanelBg.MoveInFixDistance(MoveInDerection.从下, 0.3f, 300f));
        // getFishPanel is marked ready only after the slide-in coroutine completes.
        getFishPanel.IsReady = true;
    }
}
