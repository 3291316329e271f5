using System.Collections.Generic;

namespace StandardPeckerGstarCAD2025.Program
{
    public static class Varaint
    {
        /// <summary>
        /// 规程号前缀.
        /// </summary>
        public static IList<string> StartPreFix { get; internal set; }

        public static string ClientId { get; internal set; }
    }
}
