using System.Collections.Generic;

namespace ResourceText
{
    /// <summary>
    /// 字符串表：按编号取回字符串
    /// </summary>
    internal static class Decoder
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 2434, "open" },
        };

        internal static string GetString(int id)
        {
            return Strings[id];
        }
    }
}
