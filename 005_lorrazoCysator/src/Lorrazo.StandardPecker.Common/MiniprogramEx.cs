using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Serilog;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// CAD插件的菜单命令：标准检查、法规提示、打开网页、小程序介绍语
    /// </summary>
    public static class MiniprogramEx
    {
        /// <summary>小程序介绍语（宣传窗体显示）</summary>
        public static string AboutText { get; private set; } = "微信扫码，打开标准啄木鸟小程序";

        /// <summary>
        /// 更新小程序介绍语
        /// </summary>
        public static void UpdateAboutText()
        {
            var version = LorrazoGlobal.AppSettings?.VersionName;
            AboutText = "微信扫码，打开标准啄木鸟" + (string.IsNullOrWhiteSpace(version) ? "" : version) + "小程序";
            Log.Information("更新小程序介绍语：" + AboutText);
        }

        /// <summary>
        /// 打开调用插件的标准检查窗体（其 frmStandardStart）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenCheckHosts()
        {
            var type = Assembly.GetCallingAssembly().GetTypes()
                .First(t => typeof(Form).IsAssignableFrom(t) && string.Equals(t.Name, "frmStandardStart", StringComparison.OrdinalIgnoreCase));
            using (var frm = (Form)Activator.CreateInstance(type))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 法规检查：提示
        /// </summary>
        public static void OpenCheckLaw()
        {
            MessageBox.Show(
                @"守住安全红线，依法依规生产。《安全生产法》第4条：安全生产管理坚持以人为本、安全第一、预防为主、综合治理的方针，建立健全全员安全生产责任制和安全生产规章制度，加强安全生产投入，完善安全生产条件，推进安全生产标准化、信息化建设，构建安全风险分级管控和隐患排查治理双重预防机制，健全风险防范化解机制，提高安全生产水平，确保安全生产。");
        }

        /// <summary>
        /// 用浏览器打开网页；以“/”开头的相对路径加在官网地址（Site）之后
        /// </summary>
        public static void OpenWeb(string url)
        {
            if (url != null && url.StartsWith("/"))
            {
                url = LorrazoGlobal.AppSettings.Site.TrimEnd('/') + url;
            }
            Log.Information("OpenWeb " + url);
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true, Verb = "open" });
        }
    }
}
