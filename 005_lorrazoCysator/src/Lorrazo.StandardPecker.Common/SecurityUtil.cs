using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Lorrazo.StandardPecker.Common
{
    public static class SecurityUtil
    {
        /// <summary>32位小写MD5</summary>
        public static string MD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                return string.Concat(bytes.Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>
    /// 本地主键生成：递增的时间刻度
    /// </summary>
    public static class IdProvider
    {
        private static long last;

        public static long NextLong()
        {
            while (true)
            {
                var prev = Interlocked.Read(ref last);
                var next = Math.Max(prev + 1, DateTime.UtcNow.Ticks);
                if (Interlocked.CompareExchange(ref last, next, prev) == prev)
                {
                    return next;
                }
            }
        }
    }

    public static class HardwareInfo
    {
        /// <summary>
        /// 本机标识：机器名与网卡地址的MD5
        /// </summary>
        public static string GetClientId()
        {
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(x => x.GetPhysicalAddress().ToString())
                .OrderBy(x => x);
            return SecurityUtil.MD5(Environment.MachineName + string.Join("", macs));
        }
    }

    public static class AppRegistor
    {
        /// <summary>
        /// 读取桌面端写入注册表的值（HKCU\Software\StandardPecker）；没有时返回null
        /// </summary>
        public static string RegRead(string key)
        {
            using (var reg = Registry.CurrentUser.OpenSubKey(@"Software\StandardPecker"))
            {
                return reg?.GetValue(key)?.ToString();
            }
        }
    }

    public static class StringExtensions
    {
        /// <summary>文件所在目录不存在时创建</summary>
        public static void CreateFileDirNotExist(this string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        public static string JoinString(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }
    }
}
