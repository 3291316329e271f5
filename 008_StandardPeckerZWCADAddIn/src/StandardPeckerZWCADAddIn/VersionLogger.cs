using System;
using System.IO;
using System.Reflection;

namespace StandardPeckerZWCADAddIn;

/// <summary>
/// 版本日志：每次加载插件时记录插件版本
/// </summary>
public static class VersionLogger
{
    public static void Init(string logFile)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(logFile));
        var asm = Assembly.GetExecutingAssembly().GetName();
        File.AppendAllText(logFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {asm.Name} {asm.Version}{Environment.NewLine}");
    }
}
