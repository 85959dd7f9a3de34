/*
 * Unlocks the game with an activation code, using the same signed form post and response parsing
 * as the gift-code panel but a different gid and secure token. On status "100" the "激活游戏"
 * PlayerPrefs flag is set, the panel fades out, and loadGamePanel.UnlockSucess is called before it
 * is hidden. Any other outcome shows a message through ExchangeFailure and re-enables the button.
 * While IsChecking is true, Update shows a counter that rises once per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using System.Text;
using System.Security.Cryptography;

public class UnlockPanel : MonoBehaviour
{
    public LoadGamePanel loadGamePanel;
    bool IsChecking = false;
    int Counting = 0;
    float time = 0;
    public UIAnimation animator;
    public Text Message;
    public Button ComfirmButton;
    public InputField inputField;

    private void Update()
    {
        if (IsChecking)
        {
            Message.text = "兑换中。" + Counting;
            if (time >= 1)
            {
                Counting++;
                time = 0;
            }
            else
            {
                time += Time.deltaTime;
            }
        }
    }

    public void SetUnlockPanel()
    {
        // Listeners accumulate, so each call adds one more and a click runs all of them.
        ComfirmButton.onClick.AddListener(() => { GetKuaibaoUnlock(); });
    }

    public void GetKuaibaoUnlock()
    {
        Counting = 0;
        string key = inputField.text;
        StartCoroutine(DoGetKuaibaoExchange(key));
    }
    public IEnumerator DoGetKuaibaoExchange(string key)
    {

        IsChecking = true;

        DateTime value = System.DateTime.Now;
        value = value.ToUniversalTime();
        // Seconds since 1970-01-01 UTC. The same ts is sent as a field and folded into the
        // signature, so both must match.
        string ts = ((value.Ticks - 621355968000000000L) / 10000000L).ToString();//获取时间戳
        WWWForm form = new WWWForm();
        string device = SystemInfo.deviceUniqueIdentifier;
        device = device.Replace("-", "");
        device = device.Replace(":", "");
        form.AddField("device", device);
        form.AddField("ac", "checkkey");//默认
        form.AddField("ts", ts);//时间戳
        form.AddField("key", key);//输入框获取的礼包码
        form.AddField("gid", "YOUR_UNLOCK_GID");//解锁激活码
        form.AddField("secure", "YOUR_UNLOCK_SECURE_TOKEN");//来自开发者中心的Token
        // The token is the lowercase hex MD5 of "#kb2" + ts + "|" + key + "$".
        form.AddField("token", UserMd5("#kb2" + ts + "|" + key + "$"));//签名（自己后台通常不会写在客户端）
        var webRequest = UnityWebRequest.Post(url, form);
        DownloadHandlerBuffer responseBody = new DownloadHandlerBuffer();
        webRequest.downloadHandler = responseBody;
        webRequest.timeout = 10;

        yield return webRequest.SendWebRequest();

        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.Log(webRequest.error);
            ExchangeFailure("找不到网络");
        }
        else
        {
            Debug.Log(webRequest.downloadHandler.text);
            // The three characters from index 8 of the response hold the status code.
            if (webRequest.downloadHandler.text.Substring(8, 3) == "100")//无错误码返回内容
            {
                var splitresult = webRequest.downloadHandler.text.Split(':');//分割内容
                // The third ':'-separated part is passed on, but ExchangeSucced does not read it.
                ExchangeSucced(splitresult[2]);//兑换成功

            }

            else
            {
                ExchangeFailure(webRequest.downloadHandler.text.Substring(8, 3));
            }
        }
    }
    /// <summary>
    /// Produces two hex digits per MD5 digest byte, lowercased, for 32 characters in total.
    /// </summary>
    string UserMd5(string str)
    {
        StringBuilder sb = new StringBuilder();
        byte[] result = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
        for (int i = 0; i < result.Length; i++)
        {
            sb.Append(result[i].ToString("X2"));
        }

        return sb.ToString().ToLower();
    }
    /// <summary>
    /// Success clears the checking state, stores the unlock flag and starts the close sequence, and
    /// the button is not re-enabled because the panel is being hidden.
    /// </summary>
    void ExchangeSucced(string msg)
    {
        IsChecking = false;
        PlayerPrefs.SetInt("激活游戏",1);
        CloseThis();
    }
    void CloseThis()
    {
        StartCoroutine(DoCloseThis());
    }
    /// <summary>
    /// UnlockSucess is called only after the fade finishes, and the panel is deactivated after
    /// that.
    /// </summary>
    IEnumerator DoCloseThis()
    {
        yield return StartCoroutine(animator.FadeOut(0.3f));
        loadGamePanel.UnlockSucess();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Uses the same code-to-message mapping as the gift panel but with activation-code wording.
    /// Unknown codes and the network-error text are appended as they are.
    /// </summary>
    void ExchangeFailure(string Code)
    {
        IsChecking = false;
        if (Code == "103")
        {
            Message.text = "兑换失败！失败原因为:激活码格式错误";
        }
        if (Code == "104")
        {
            Message.text = "兑换失败！失败原因为：激活码类型错误！";
        }
        if (Code == "101")
        {
            Message.text = "兑换失败！失败原因为：请求过期，请尝试校准你的手机时间！";
        }
        if (Code == "108")
        {
            Message.text = "兑换失败！失败原因为:激活码已经使用过！";
        }
        if (Code == "107")
        {
            Message.text = "兑换失败！失败原因为:激活码过期！";
        }
        if (Code == "105")
        {
            Message.text = "兑换失败！失败原因为:激活码维护中！";
        }
        if (Code == "112")
        {
            Message.text = "兑换失败！失败原因为:游戏ID或礼包编号错误！";
        }
        if (Code == "115")
        {
            Message.text = "兑换失败！失败原因为:激活码类型错误！";
        }
        if (Code == "116")
        {
            Message.text = "兑换失败！失败原因为:设备号为空或格式错误！";
        }
        if (Code == "102")
        {
            Message.text = "兑换失败！失败原因为:Token错误！";
        }
        if (Code == "109")
        {
            Message.text = "兑换失败！失败原因为:服务器开小差了！";
        }
        if (Code == "111")
        {
            Message.text = "兑换失败！失败原因为:激活码编号不能为空！";
        }
        if (Code != "103" && Code != "102" && Code != "109" && Code != "111" && Code != "116" && Code != "115" && Code != "112" && Code != "105" && Code != "107" && Code != "108" && Code != "101" && Code != "104")
        {
            Message.text = "兑换失败！失败原因为:" + Code;
        }
        ComfirmButton.interactable = true;
    }
    string timeURL = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2";
    string url = "http://huodong.4399.com/hykb/admincdkey/codesapi.php";
    /// <summary>
    /// Opens an external help page on how to get a code.
    /// </summary>
    public void HowToGainCode()
    {
        Application.OpenURL("https://m.3839.com/article/930424.html");
    }
}
