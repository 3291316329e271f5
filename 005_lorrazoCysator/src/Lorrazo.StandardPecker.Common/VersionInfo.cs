/*
 * Version data returned by the update endpoint; UpdateHelper.CheckUpdate reads Version and
 * CanUpdate from it.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 版本信息 
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 下载Url
        /// </summary>
        public string DownloadUrl { get; set; }

        public byte IsForced { get; set; }
        /// <summary>
        /// UpdateHelper.CheckUpdate treats null as false.
        /// </summary>
        public bool? CanUpdate { get; set; }

    }
}
