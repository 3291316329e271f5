using System.Collections.Generic;

namespace ResourceText
{
    /// <summary>
    /// 混淆器的字符串表：按编号取回字符串
    /// </summary>
    internal static class cPKjyCWXrStBrsghZAq
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 2434, "open" },
        };

        internal static string N9VCmC5HMr(int id)
        {
            return Strings[id];
        }
    }
}
