/*
 * Asks the update server whether a newer release exists and starts the external updater.
 * GetVerType picks the channel code that goes into the request URL. CheckUpdate fetches it through
 * WebApiClient.Get and parses an ApiResponse<VersionInfo>. StartAutoUpdate checks nothing itself:
 * it only launches the updater process, passing the server path.
 */
using Microsoft.Win32;
using Serilog;
using System;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;

using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;


namespace Lorrazo.StandardPecker.Common
{
    public class UpdateHelper
    {

        /// <summary>
        /// Later checks override earlier ones. A non-blank VersionName beats the Persional-based
        /// "03", which beats the default "01".
        /// </summary>
        public static string GetVerType()
        {
            string versionType = "01";//默认正式版
            if (LorrazoGlobal.AppSettings.Persional.IsNotNullOrWhiteSpace())
            {
                versionType = "03";//普通版
            }
            if (LorrazoGlobal.AppSettings.VersionName.IsNotNullOrWhiteSpace())
            {
                versionType = LorrazoGlobal.AppSettings.VersionName;
            }
            return versionType;
        }
        /// <summary>
        /// Returns true only when the server reports success, gives a non-blank version, and sets
        /// CanUpdate to true; a null CanUpdate counts as false. remoteVer is empty on every failure
        /// path.
        /// </summary>
        public static bool CheckUpdate(out string remoteVer)
        {
            try
            {
                var jsonStr = WebApiClient.Get(LorrazoGlobal.AppSettings.ServerPath + "/api/Update/" + GetVerType());

                // WebApiClient.Get logs its own errors and returns an empty string, so a failed
                // request ends here and not in the catch below.
                if (jsonStr.IsNullOrWhiteSpace())
                {
                    Log.Error("服务器版本号获取为null！");
                    remoteVer = "";
                    return false;
                }
                var data = JsonConvert.DeserializeObject<ApiResponse<VersionInfo>>(jsonStr);
                if (data == null || !data.IsSuccess || data.Data == null)
                {
                    Log.Error("服务器版本号获取为null！ " + data?.Message);
                    remoteVer = "";
                    return false;
                }
                remoteVer = data.Data.Version ?? "";

                if (remoteVer.IsNullOrWhiteSpace())
                {
                    return false;
                }

                return data.Data.CanUpdate ?? false;
            }
            catch (Exception ex)
            {
                Log.Error("更新失败！" + ex.Message);
                // Parsing errors are logged and then thrown again as a new Exception.
                throw new Exception("更新失败！" + ex.Message);
            }
        }
        public static void StartAutoUpdate(string path)
        {
            try
            {
                var cmd = new Process();
                cmd.StartInfo.FileName = "./Update/AutoUpdater.exe";
                // The updater gets the server path as its only argument.
                cmd.StartInfo.Arguments = LorrazoGlobal.AppSettings.ServerPath;
                cmd.StartInfo.WorkingDirectory = path;
                cmd.StartInfo.CreateNoWindow = true;
                cmd.Start();
            }
            catch (Exception ex)
            {
                throw new Exception("不能使用自动升级程序！" + ex.Message);
            }
        }
    }
}
