using System.Collections.Generic;

namespace StandardPeckerWordAddIn
{
    public static partial class Varaint
    {
        /// <summary>
        /// 任务窗格：Key 为 [类型_]Word+窗口句柄
        /// </summary>
        private static Dictionary<string, Microsoft.Office.Tools.CustomTaskPane> CustomTaskPaneData { get; set; }

        private static Microsoft.Office.Tools.CustomTaskPane _任务窗格;
        private static Microsoft.Office.Tools.CustomTaskPane _法规任务窗格;

        /// <summary>
        /// 企业设置的检查接口类型：使用标准服务器的接口
        /// </summary>
        public const string SERVER_INTERFACE_STANDARD = "1";
    }
}
