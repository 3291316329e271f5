/*
 * Defines the plugin's CAD commands. Most commands forward to MiniprogramEx helpers or show a
 * modal form. STDSearch first asks the server for an article code and only then opens the help
 * page for that code.
 */
using Gssoft.Gscad.Windows;
using Gssoft.Gscad.Runtime;
using Lorrazo.StandardPecker.Common;
using Serilog;
using StandardPeckerGstarCAD2026.Program;
using System;
using MessageBox = System.Windows.Forms.MessageBox;
using Exception = System.Exception;

namespace StandardPeckerGstarCAD2026
{
    public static class PSetTool
    {
        static PaletteSet pSetNav;
        [CommandMethod("StdCheck")]
        public static void StdCheck()
        {
            MiniprogramEx.OpenCheckHosts();
        }
        [CommandMethod("LawCheck")]
        public static void LawCheck()
        {
            MiniprogramEx.OpenCheckLaw();
        }


        [CommandMethod("WebSiteCheck")]
        public static void WebSiteCheck()
        {
            MiniprogramEx.OpenWeb(LorrazoGlobal.AppSettings.Site);
        }



        [CommandMethod("STDSearch")]
        public static void STDSearch()
        {

            try
            {
                // An empty or whitespace response is treated as a missing page.
                var response_txt = WebApiClient.Get(LorrazoGlobal.AppSettings.ServerPath + "/menu/article/ghb?type=cad", null);

                if (response_txt.IsNullOrWhiteSpace())
                {
                    MessageBox.Show("页面不存在，请联系管理员！");
                    return;
                }


                // Fails when the JSON yields null, IsSuccess is false, or the code is blank. In
                // that case the server's Message is shown if present, otherwise the default text.
                var response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<CodeData>>(response_txt);

                var code = response?.Data?.Code;
                if (response == null || !response.IsSuccess || code.IsNullOrWhiteSpace())
                {
                    MessageBox.Show(response?.Message ?? "页面不存在，请联系管理员！");
                    return;
                }
                // Code is escaped for the query string, e.g. "a b&c" becomes "a%20b%26c".
                MiniprogramEx.OpenWeb($"/help/article/ghb?code={Uri.EscapeDataString(code)}");

            }
            catch (Exception)
            {
                MessageBox.Show("获取页面链接异常，请联系管理员！");
            }
        }

        [CommandMethod("StdBZPLC")]
        public static void StdBZPLC()
        {
            using (var f = new FrmMiniProgramPoster())
            {
                f.ShowDialog();
            }
        }

        internal static void ShowResult()
        {
            // Using declaration disposes the form at method end, after the modal dialog closes.
            using var form = new FrmResult();
            form.ShowDialog();
        }



        /// <summary>
        /// Maps the response's JSON "code" field.
        /// </summary>
        private class CodeData
        {
            [Newtonsoft.Json.JsonProperty("code")]
            public string Code { get; set; }
        }

    }
}
