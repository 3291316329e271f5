using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Serilog;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 全局路径、日志、系统配置与登录令牌
    /// </summary>
    public static class LorrazoGlobal
    {
        /// <summary>本插件的数据目录（数据库、日志）</summary>
        public static string AppDataPath { get; set; }

        /// <summary>桌面端程序的安装目录</summary>
        public static string AppCurrentPath { get; set; }

        /// <summary>系统配置，由LoadSettings加载</summary>
        public static LorrazoSettings AppSettings { get; private set; }

        /// <summary>随程序发布的配置文件所在目录</summary>
        private static string SettingsFolder => Path.GetDirectoryName(typeof(LorrazoGlobal).Assembly.Location);

        /// <summary>
        /// 日志初始化：name为目录时写入其中的StandardPecker.log，否则写入数据目录下的name（.log）
        /// </summary>
        public static void LogInit(string name)
        {
            var file = Path.IsPathRooted(name) ? Path.Combine(name, "StandardPecker.log")
                : Path.Combine(AppDataPath ?? Path.GetTempPath(), "logs", name.EndsWith(".log") ? name : name + ".log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug()
                .WriteTo.File(file, rollingInterval: RollingInterval.Day, shared: true)
                .CreateLogger();
        }

        /// <summary>
        /// 加载系统配置：path为空时读取随程序发布的appsettings.json
        /// </summary>
        public static void LoadSettings(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                path = Path.Combine(SettingsFolder, "appsettings.json");
            }
            AppSettings = JsonConvert.DeserializeObject<LorrazoSettings>(File.ReadAllText(path));
        }

        /// <summary>
        /// 读取桌面端（StandardPecker.exe）登录后保存的令牌；未登录时为null
        /// </summary>
        public static TokenDTO GetToken()
        {
            try
            {
                var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "StandardPecker", "token.json");
                return File.Exists(file) ? JsonConvert.DeserializeObject<TokenDTO>(File.ReadAllText(file)) : null;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "读取登录令牌失败");
                return null;
            }
        }

        /// <summary>
        /// 读取服务端下发的server.ini（key=value，每行一项）；文件不存在时create为false返回null
        /// </summary>
        public static InitSettings loadServerIni(bool create)
        {
            var file = Path.Combine(SettingsFolder, "server.ini");
            if (!File.Exists(file))
            {
                return create ? new InitSettings() : null;
            }
            var settings = new InitSettings();
            foreach (var line in File.ReadAllLines(file))
            {
                var index = line.IndexOf('=');
                if (index > 0)
                {
                    settings.menuVisibility[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return settings;
        }
    }

    /// <summary>
    /// 系统配置（appsettings.json）
    /// </summary>
    public class LorrazoSettings
    {
        /// <summary>服务器地址</summary>
        public string ServerPath { get; set; }

        /// <summary>官网地址</summary>
        public string Site { get; set; }

        /// <summary>个人版标记</summary>
        public string Persional { get; set; }

        /// <summary>版本类型</summary>
        public string VersionName { get; set; }
    }

    /// <summary>
    /// server.ini 中的菜单显示设置
    /// </summary>
    public class InitSettings
    {
        public IDictionary<string, string> menuVisibility { get; set; } = new Dictionary<string, string>();
    }
}
