using System;
using System.Linq;
using Autodesk.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace StandardPeckerCADAddIn
{
    /// <summary>
    /// 标准啄木鸟功能区选项卡
    /// </summary>
    public static class RibbonEx
    {
        /// <summary>选项卡已加入功能区</summary>
        public static bool isAdded;

        /// <summary>菜单与功能区的命令：标题、命令名</summary>
        internal static readonly string[][] Commands =
        {
            new[] { "规范检查", "STDCHECK" },
            new[] { "法规检查", "LAWCHECK" },
            new[] { "标准啄木鸟官网", "WEBSITECHECK" },
        };

        /// <summary>
        /// 加入功能区选项卡；功能区尚未建立时什么也不做（由 EventEx 稍后重试）
        /// </summary>
        public static void AddRibbon()
        {
            var ribbon = ComponentManager.Ribbon;
            if (ribbon == null)
            {
                return;
            }
            if (ribbon.FindTab("StandardPecker") == null)
            {
                var source = new RibbonPanelSource { Title = "标准啄木鸟" };
                foreach (var cmd in Commands)
                {
                    source.Items.Add(new RibbonButton
                    {
                        Id = cmd[1], Text = cmd[0], ShowText = true,
                        CommandParameter = cmd[1] + " ", CommandHandler = new RibbonCommandHandler()
                    });
                }
                var tab = new RibbonTab { Title = "标准啄木鸟", Id = "StandardPecker" };
                tab.Panels.Add(new RibbonPanel { Source = source });
                ribbon.Tabs.Add(tab);
            }
            isAdded = true;
        }
    }

    /// <summary>
    /// 功能区按钮：把按钮的命令发送到当前文档
    /// </summary>
    internal class RibbonCommandHandler : System.Windows.Input.ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (parameter is RibbonButton button)
            {
                Application.DocumentManager.MdiActiveDocument?.SendStringToExecute((string)button.CommandParameter, true, false, false);
            }
        }
    }
}
