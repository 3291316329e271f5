/*
 * Keeps add-in-wide static state for a Word or WPS host: the host application object, task pane
 * references, user settings and a few flags. Task panes are stored in a dictionary under a key
 * built from the current host window, optionally prefixed with a pane type, so each window can
 * hold its own pane of each type. SetCustomTaskPane docks a pane and stores it under that key, and
 * GetCustomTaskPane rebuilds the same key to find it. Both read the active window or document when
 * called, so they must run while the intended window is active.
 */
using Microsoft.Office.Core;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace StandardPeckerWordAddIn
{
    public static partial class Varaint
    {

        #region 任务窗格静态参数
        //任务窗格存储在此字典中，Key 为 WPS Application 的 name+hwd
        private static Microsoft.Office.Interop.Word.Application wps_app = Globals.ThisAddIn?.Application;

        /// <summary>
        /// Creates the empty pane dictionary once, before any static member is first used, so the
        /// lookup and store methods never start from a null dictionary.
        /// </summary>
        static Varaint()
        {
            CustomTaskPaneData = new Dictionary<string, Microsoft.Office.Tools.CustomTaskPane>();
        }

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();
        /// <summary>
        ///  获取窗口到前台显示
        /// </summary>
        /// <param name="hwnd">窗口句柄</param>
        /// <param name="nCmdShow">如何显示窗口</param>
        /// <returns>获取成功与否</returns>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

        /// <summary>
        /// 文档编辑器实际实例
        /// </summary>
        public static Microsoft.Office.Interop.Word.Application wdapp
        {
            get { return wps_app; }
            set { wps_app = value; }
        }


        /// <summary>
        /// Plain wrapper over a single stored pane, separate from the per-window dictionary, so it
        /// is not swapped when the active window changes.
        /// </summary>
        public static Microsoft.Office.Tools.CustomTaskPane cg_任务窗格
        {
            get
            {
                return _任务窗格;
            }
            set
            {
                _任务窗格 = value;
            }
        }
        public static Microsoft.Office.Tools.CustomTaskPane cg_法规任务窗格
        {
            get
            {
                return _法规任务窗格;
            }
            set
            {
                _法规任务窗格 = value;
            }
        }

        /// <summary>
        /// Builds the per-window dictionary key. A product name containing "WPS WORD" in any case
        /// gives the shared key "WPS". Otherwise the major version decides: "14.0" splits to 14, so
        /// the key is "Word" plus the active document name, e.g. "WordReport.docx". "16.0" gives
        /// 16, so the key is "Word" plus the active window handle, e.g. "Word123456".
        /// </summary>
        public static string GetWindowsHwnd()
        {
            try
            {
                if (Application.ProductName.ToUpper().IndexOf("WPS WORD") > -1)
                {
                    return "WPS";
                }
                else
                {
                    var verArr = Convert.ToInt32(Globals.ThisAddIn.Application.Version.Split('.')[0]);
                    if (verArr <= 14) // Office 2010 及以下
                    {
                        return "Word" + Globals.ThisAddIn.Application.ActiveDocument.Name; //名称不变
                    }
                    else
                    {
                        return "Word" + Globals.ThisAddIn.Application.ActiveWindow.Hwnd.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as no active document or window, or a version string that does
                // not parse, is logged and falls back to one fixed key, so all panes share that
                // key until the error stops.
                Log.Error("[示例用户]获取HNDW遇到错误：" + e.Message);
                return "Interop.Word.Application";
            }
        }

        /// <summary>
        /// 把类型和句柄储存到CustomPaneData
        /// </summary>
        /// <param name="pane"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static Microsoft.Office.Tools.CustomTaskPane SetCustomTaskPane(this Microsoft.Office.Tools.CustomTaskPane pane, string type = "")
        {
            try
            {
                var hwnd = GetWindowsHwnd();
                // A type keeps different panes of the same window apart, e.g. type "A" on key
                // "Word123456" gives "A_Word123456". An empty or whitespace type uses the bare
                // window key.
                if (type.IsNotNullOrWhiteSpace()) hwnd = type + "_" + hwnd;
                if (CustomTaskPaneData.Keys.Any(x => x == hwnd))
                {
                    // A pane is already stored under this key, so it is hidden before the new one
                    // replaces it. Otherwise both would stay visible in the same window.
                    GetCustomTaskPane(type).Visible = false;
                    pane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
                    pane.Height = 350;
                    //去掉工作界面左右上下四周不停窜动的就是窗口不能固定的问题,固定窗口的客户端大小，禁止修改任务窗格的值
                    pane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                    CustomTaskPaneData[hwnd] = pane;
                }
                else
                {
                    pane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
                    pane.Height = 350;
                    //去掉工作界面左右上下四周不停窜动的就是窗口不能固定的问题,固定窗口的客户端大小，禁止修改任务窗格的值
                    pane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                    // Add is only reached when the key is absent, so it cannot throw for a
                    // duplicate key.
                    CustomTaskPaneData.Add(hwnd, pane);
                }

                return pane;
            }
            catch (Exception e)
            {
                // The original exception is not attached as inner, so only its message survives in
                // the new one.
                throw new Exception("[示例用户]设置[任务窗格]数据" + e.Message);
            }
        }

        /// <summary>
        /// 返回类型找到句柄储存的CustomPaneData的值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static Microsoft.Office.Tools.CustomTaskPane GetCustomTaskPane(string type = "")
        {
            try
            {
                Log.Logger.Debug("Varaint.GetCustomTaskPanedadead" + type);
                var hwnd = GetWindowsHwnd();
                Log.Logger.Debug("Varaint.GetCustomTaskPaneVVVVb:" + hwnd);
                Log.Logger.Debug("Varaint.GetCustomTaskPaneVVVVbaaaa:" + Application.ProductName);

                // Must prefix the key exactly as SetCustomTaskPane does, or stored panes will not
                // be found.
                if (type.IsNotNullOrWhiteSpace()) hwnd = type + "_" + hwnd;
                // Returns null rather than throwing when no pane is registered for the current
                // window and type.
                return CustomTaskPaneData != null && CustomTaskPaneData.TryGetValue(hwnd, out var value) ? value : null;
            }
            catch (Exception e)
            {
                Log.Logger.Error("[示例用户]获取[任务窗格]数据" + e.Message);
                throw new Exception("Varaint.GetCustomTaskPane" + e.Message);
            }
        }
        #endregion

        /// <summary>
        /// 启动改写位置
        /// </summary>
        public static IList<string> StartPreFix { get; internal set; }
        /// <summary>
        /// 用户激活码
        /// </summary>
        public static string ClientId { get; internal set; }
        /// <summary>
        /// 用户最新缓存配置参数
        /// </summary>
        public static Lorrazo.StandardPecker.Common.EnterpriseSettings EnterpriseSettings { get; internal set; }
        public static Dictionary<string, int> ErrCount { get; internal set; }

        public static DateTime? StartData_STD { get; internal set; }
        public static bool IsCanUpdate { get; internal set; }
    }
}
