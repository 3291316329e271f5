using System.Collections.Generic;

namespace ResourceText
{
    /// <summary>
    /// 混淆器的字符串表：按解码后的编号取回字符串（编号与取值见 gaps 说明，由各孪生代码还原）
    /// </summary>
    internal static class cPKjyCWXrStBrsghZAq
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 2434, "open" },
            { 3248, @"\Applications" },
            { 3278, "DESCRIPTION" },
            { 3304, "LOADCTRLS" },
            { 3326, "LOADER" },
            { 3342, "MANAGED" },
            { 8652, "transformNames" },
            { 8684, "Index" },
        };

        internal static string N9VCmC5HMr(int id)
        {
            return Strings[id];
        }
    }
}
