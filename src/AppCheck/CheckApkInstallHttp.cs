using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace AppCheck
{
    public enum Status
    {
        Success,
        NotInstallError,
        UnExpected,
        WebError,
    }

    public partial class CheckApkInstall
    {
        /// <summary>
        /// GETs url + path for the game id and reads the JSON answer into a PackageModel. A request
        /// that fails throws WebException, which checkIsInstall reports as WebError.
        /// </summary>
        private static PackageModel HttpGet(string url, string path, string gameID)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + path + "?gameid=" + gameID);
            request.Method = "GET";
            request.Timeout = 5000;
            request.ServerCertificateValidationCallback = CheckValidationResult;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JsonSerializer.Deserialize<PackageModel>(reader.ReadToEnd(),
                    new JsonSerializerOptions { IncludeFields = true });
            }
        }
    }
}
