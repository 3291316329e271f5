/*
 * Static helpers for the add-in: one builds a support folder path under the CAD roamable root, the
 * other reloads a partial menu by unloading it before loading it again.
 */
using ZwSoft.ZwCAD.ApplicationServices;

namespace StandardPeckerZWCADAddIn.Program
{
    /// <summary>
    /// 工具类
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 获取CAD配置文件夹路径
        /// </summary>
        internal static string GetDocumentPrefix(this Document doc)
        {
            var acadPath = ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            // The fixed subfolder ends with a backslash, so a file name can be appended directly.
            return acadPath+ "Support\\色标系统\\";
            
        }

        /// <summary>
        /// 重新加载局部菜单
        /// </summary>
        internal static void ReloadPartialMenu(string path, string tabName)
        {
            // Any unload failure is swallowed so the load below still runs.
            try
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.UnloadPartialMenu(path);
            }
            catch 
            {
              
            }
            ZwSoft.ZwCAD.ApplicationServices.Application.LoadPartialMenu(path);
        }
    }
}
