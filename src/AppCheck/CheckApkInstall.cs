/*
 * Queries the Android package manager through the Unity player's current activity to see which
 * apps are installed. CheckKuaibaoPackage looks up one fixed package. checkIsInstall fetches a
 * PackageModel with HttpGet for a game ID and checks the model's expected packages first. Only if
 * none of those is found does it check the undesirable packages, then it fills a
 * CheckApkInstallResult with a status, a message and a link. Each Android call is wrapped so that
 * a missing package or a bridge failure becomes a result instead of an exception.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using UnityEngine;

namespace AppCheck
{
    public partial class CheckApkInstall
    {
        /// <summary>
        /// Returns true only when getPackageInfo gives an object for the fixed package. The inner
        /// catch covers a lookup that fails for an absent package, and the outer catch covers a
        /// failure to reach the activity; both return false.
        /// </summary>
        public static bool CheckKuaibaoPackage()
        {
            try
            {
                AndroidJavaClass m_Class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject packageManager = m_Class.GetStatic<AndroidJavaObject>("currentActivity")
                    .Call<AndroidJavaObject>("getPackageManager");
                try
                {
                    if (packageManager.Call<AndroidJavaObject>("getPackageInfo", "com.xmcy.hykb", 0) != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static CheckApkInstallResult checkIsInstall(string gameID)
        {
            CheckApkInstallResult result = new CheckApkInstallResult();
            // The result starts as NotInstallError, so if the package manager or the fetched model
            // is null, it returns with that status and no message or link.
            result.status = Status.NotInstallError;
            try
            {
                AndroidJavaClass m_Class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject packageManager = m_Class.GetStatic<AndroidJavaObject>("currentActivity")
                    .Call<AndroidJavaObject>("getPackageManager");
                if (packageManager != null)
                {
                    PackageModel packageModel = HttpGet("https://huodong3.3839.com", "/qudao/kuaibao/", gameID);
                    if (packageModel != null)
                    {
                        //for check belong
                        string[] expectedArr = packageModel.expected;
                        if (expectedArr != null)
                        {
                            for (int i = 0; i < expectedArr.Length; i++)
                            {
                                try
                                {
                                    // The first expected package found sets Success and stops the
                                    // loop. A lookup that throws counts as not installed, and the
                                    // loop moves on.
                                    if (packageManager.Call<AndroidJavaObject>("getPackageInfo", expectedArr[i], 0) != null)
                                    {
                                        result.status = Status.Success;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    // no handle
                                }
                            }
                        }

                        string[] undesirableArr = packageModel.undesirable;

                        // Undesirable packages are checked only when no expected package was
                        // found, so UnExpected never replaces Success.
                        if (result.status==Status.NotInstallError && undesirableArr != null && undesirableArr.Length>0
                           )
                        {
                            for (int j = 0; j < undesirableArr.Length; j++)
                            {
                                try
                                {
                                    if (packageManager.Call<AndroidJavaObject>("getPackageInfo", undesirableArr[j], 0) != null)
                                    {
                                        result.status = Status.UnExpected;
                                        // undesirable_appname is read at the same index j, so each
                                        // name must sit at the position of its package in
                                        // undesirable. The message is malwaremsg with every
                                        // "{appname}" replaced by that name.
                                        string undesirable_appname = packageModel.undesirable_appname[j];
                                        result.msg = packageModel.malwaremsg.Replace("{appname}", undesirable_appname);
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    // no handle
                                }
                            }
                        }

                        // This branch is reached when no listed package matched, and it supplies
                        // the model's not-installed message and its gameurl as the link.
                        if (result.status == Status.NotInstallError)
                        {
                            result.msg = packageModel.notinstallmsg;
                            result.link = packageModel.gameurl;
                        }
                    }
                }
            }
            catch (WebException)
            {
                result.status = Status.WebError;
                result.msg = "网络异常";
            }
            catch (Exception)
            {
                // Any other failure overwrites msg but keeps whatever status was already set,
                // which is NotInstallError if nothing had been found yet.
                result.msg = "系统异常";
            }

            return result;
        }

        /// <summary>
        /// Matches the RemoteCertificateValidationCallback signature and accepts a certificate only
        /// when there are no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        
    }

    [Serializable]
    public class PackageModel
    {
        public string[] expected;
        public string[] undesirable;
        public string[] undesirable_appname;
        public string malwaremsg;
        public string notinstallmsg;
        public string gameurl;
    }

    [Serializable]
    public class CheckApkInstallResult
    {
        public Status status;
        public string msg;
        public string link;
    }
}
