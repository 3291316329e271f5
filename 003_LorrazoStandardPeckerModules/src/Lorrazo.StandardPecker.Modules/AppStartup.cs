using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Lorrazo.StandardPecker.Modules
{
    public static class AppStartup
    {
        public static void Init()
        {
        }


        public static bool CheckUpdate()
        {
            var isupdate = false;
            try
            {
                var json = WebApiClient.Get(LorrazoGlobal.AppSettings.ServerPath + "/api/Global/GetUpdateSettings", null);
                if (string.IsNullOrWhiteSpace(json)) return false;
                var updateSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateSettings>(json);
                if (Application.ProductVersion.StartsWith(updateSettings.Version)) return false;
                if (MessageBox.Show("有可用更新,更新前请退出修片师，是否更新？", "操作提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var appBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    var updateProcess = new Process
                    {
                        StartInfo = { FileName = "Lorrazo.StandardPecker.Update.exe", Arguments = LorrazoGlobal.AppSettings.ServerPath, WorkingDirectory = appBase, CreateNoWindow = true }
                    };
                    updateProcess.Start();

                    return true;
                }
                return false;
            }
            catch
            {
                MessageBox.Show("网络错误，无法更新服务，客户端即将退出！");
                isupdate = true;
            }
            return isupdate;

        }
    }
}
