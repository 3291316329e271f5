using Autodesk.AutoCAD.DatabaseServices;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 天正（TArch）文字读取命令的基类：各 AutoCAD 版本的子类只是 acdbNN.dll 不同。
    /// </summary>
    public abstract class ComandTZAbs
    {
        /// <summary>
        /// 读取天正自定义实体的文字
        /// </summary>
        public abstract bool GetTch_Text(ObjectId oid, ref string textStr);
    }

    /// <summary>
    /// AutoCAD 版本
    /// </summary>
    public static class CADVersionHelper
    {
        /// <summary>
        /// 主版本号：ACADVER 为 "24.1s (LMS Tech)" 时返回 "24"
        /// </summary>
        public static string GetAcadVersion()
        {
            var ver = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("ACADVER")?.ToString() ?? "";
            return ver.Split('.')[0];
        }
    }
}
