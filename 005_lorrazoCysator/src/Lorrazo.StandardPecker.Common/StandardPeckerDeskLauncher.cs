/*
 * Starts the desktop program or brings an already running copy to the front. The install folder
 * comes from the argument, with trailing separators trimmed, or else from
 * LorrazoGlobal.AppCurrentPath. A process named StandardPecker is looked for first. Only when none
 * exists is StandardPecker.exe launched elevated, with winState as its command line. Any exception
 * is shown in a message box instead of being rethrown.
 */
using Serilog;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 服务端通过用户web工作站代开客户端
    /// C#：用Process.Start()打开文件
    /// </summary>
    public static class StandardPeckerDeskLauncher
    {
        /// <summary>激活桌面端程序</summary>
        /// <param name="winState"></param>
        /// <param name="deskInstallFolder"></param>
        public static void StartOrActivate(string winState = null, string deskInstallFolder = null)
        {
            try
            {
                var folder = string.IsNullOrWhiteSpace(deskInstallFolder)
                    ? LorrazoGlobal.AppCurrentPath
                    : deskInstallFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (string.IsNullOrWhiteSpace(folder))
                {
                    MessageBox.Show("系统尚未安装桌面端程序");
                    return;
                }
                var PeckerFileName = Path.Combine(folder, "StandardPecker.exe");
                // 判断程序是否运行
                Process[] proList = Process.GetProcessesByName("StandardPecker");
                try
                {
                    if (proList.Length > 0)
                    {//已经启动的只激活
                        // With "SW_HIDE" a running copy is left as it is; otherwise the first
                        // process's main window is maximised through WM_SYSCOMMAND and switched
                        // to.
                        if (winState != "SW_HIDE")
                        {
                            IntPtr hndl = proList[0].MainWindowHandle;
                            SendMessage(hndl, WM_SYSCOMMAND, new IntPtr(SC_MAXIMIZE), IntPtr.Zero);
                            SwitchToThisWindow(hndl, true);
                        }
                        return;
                    }

                    var fileFolder = Path.GetDirectoryName(PeckerFileName);

                    // winState becomes the command-line arguments, or an empty string when it is
                    // null. UseShellExecute is required for the RunAs verb, which requests
                    // elevation.
                    ProcessStartInfo startInfo = new ProcessStartInfo(PeckerFileName, winState ?? string.Empty);
                    startInfo.UseShellExecute = true;
                    startInfo.Verb = @"RunAs";
                    startInfo.WorkingDirectory = string.IsNullOrEmpty(fileFolder) ? folder : fileFolder; //重定向
                    Process.Start(startInfo);
                }
                finally
                {
                    // The Process objects from GetProcessesByName are disposed whether activation,
                    // launch or an exception ends the block.
                    foreach (var item in proList)
                    {
                        item.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
        static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);
        /// <summary>
        /// These are the Win32 WM_SYSCOMMAND and SC_MAXIMIZE values, used as the message and wParam
        /// in the SendMessage call.
        /// </summary>
        private const uint WM_SYSCOMMAND = 274;
        private const int SC_MAXIMIZE = 61488;
    }
}
