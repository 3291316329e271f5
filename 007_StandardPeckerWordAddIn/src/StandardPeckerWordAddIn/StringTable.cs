using System.Collections.Generic;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 字符串表：参数为表内偏移（每条为 int32 长度 + UTF-16 字符）
    /// </summary>
    internal static class StringTable
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            [2466] = "StandardPecker",
            [8650] = "WPS",
            [9250] = "创建数据库失败：",
            [9270] = "StandardPecker.Word",
            [9312] = "MSWord",
            [9328] = "log_",
            [9340] = "StandardPecker",
            [9372] = "获取路径：",
            [9386] = "_",
            [9392] = ".",
            [9398] = "配置错误：",
            [9412] = "连接服务器失败：",
            [9432] = "插件加载失败，请检查网络：",
            [9462] = "启动失败：",
            [9476] = "AddIn",
            [9490] = "ThisAddIn",
            [9512] = "Application",
            [9538] = "CustomTaskPanes",
            [9572] = "SmartTags",
            [562] = "info",
            [9602] = "alert",
            [9616] = "elipsis",
            [9634] = "err",
            [9644] = "err1",
            [9656] = "err2",
            [9668] = "qrcode",
            [9684] = "QRCODE2",
            [9702] = "red_triangle",
            [9730] = "right",
            [9744] = "right1",
            [9760] = "unknown",
            [9778] = "企业标准查询",
            [9794] = "企业标准查询2",
            [9812] = "企业标准查询Y",
            [9830] = "文本查找",
            [9842] = "查询文档",
            [11162] = "获取标准开始字典和企业标准设置失败：",
            [11202] = "检查客户端更新失败：",
        };

        internal static string Get(int offset)
        {
            return strings[offset];
        }
    }
}
