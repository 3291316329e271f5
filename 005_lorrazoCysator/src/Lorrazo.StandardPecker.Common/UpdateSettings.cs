/*
 * Plain properties for an update: version, download address, forced flag.
 */
using System;

namespace Lorrazo.StandardPecker.Common
{
    public class UpdateSettings
    {
        public string Version { get; set; }

        public string DownloadUrl { get; set; }

        public byte IsForced { get; set; }
    }
}
