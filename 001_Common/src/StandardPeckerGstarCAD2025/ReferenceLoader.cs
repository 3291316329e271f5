using System.IO;
using System.Reflection;
using Serilog;

namespace StandardPeckerGstarCAD2025
{
    /// <summary>
    /// 添加参照：载入检查器（Gstarinspector）的互操作程序集
    /// </summary>
    public static class ReferenceLoader
    {
        public static void AddReference(string dllPath)
        {
            if (!File.Exists(dllPath))
            {
                Log.Information("AddReference 未找到 " + dllPath);
                return;
            }
            Assembly.LoadFrom(dllPath);
        }
    }
}
