using System.Collections.Generic;

namespace StandardPeckerZWCADAddIn.Program
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class Varaint
    {
        /// <summary>
        /// 非法ID前缀集合
        /// </summary>
        public static IList<string> StartPreFix { get; internal set; }

        /// <summary>
        /// 客户端ID
        /// </summary>
        public static string ClientId { get; internal set; }
    }
}
