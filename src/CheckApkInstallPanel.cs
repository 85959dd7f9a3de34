/*
 * Shows a panel with the message from an AppCheck.CheckApkInstallResult and keeps its link.
 * GotoDownload later opens that link with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;


public class CheckApkInstallPanel : MonoBehaviour
{
    public Text Content;
    string Url;
    public GameObject ToDowmloadBtn;
    public void SetCheckApkPanel(AppCheck.CheckApkInstallResult checkApkInstallResult)
    {
        gameObject.SetActive(true);
        // Url is stored before the switch, so it is set for every status, even ones the switch
        // leaves without text.
        Url = checkApkInstallResult.link;
        switch(checkApkInstallResult.status)
        {
            case AppCheck.Status.UnExpected:
                Content.text = checkApkInstallResult.msg;
                break;
            case AppCheck.Status.NotInstallError:
                Content.text = checkApkInstallResult.msg;
                break;
        }
    }
    public void GotoDownload()
    {
        Application.OpenURL(Url);
    }
}
