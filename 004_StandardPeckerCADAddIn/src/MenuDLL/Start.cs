using System.Collections.Specialized;
using System.IO;
using Autodesk.AutoCAD.Customization;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using StandardPeckerCADAddIn;
using StandardPeckerCADAddIn.Program;

namespace MenuDLL
{
    /// <summary>
    /// 标准啄木鸟下拉菜单：数据目录下的局部菜单 StandardPecker.cuix
    /// </summary>
    public static class Start
    {
        private static CustomizationSection menu;

        /// <summary>
        /// 建立菜单：命令宏与下拉菜单（已有时沿用）
        /// </summary>
        public static void StartMenu()
        {
            Directory.CreateDirectory(LorrazoGlobal.AppDataPath);
            menu = Env.Document.ReadOrCreateCUIFile(Path.Combine(LorrazoGlobal.AppDataPath, "StandardPecker.cuix"), "StandardPecker");
            foreach (var cmd in RibbonEx.Commands)
            {
                menu.AddMacros(cmd[0], "^C^C" + cmd[1] + " ", "ID_" + cmd[1], cmd[0], "");
            }
            var pop = menu.MenuGroup.AddMenupop("标准啄木鸟", new StringCollection { "POP_StandardPecker" }, "ID_StandardPecker");
            if (pop != null)
            {
                for (int i = 0; i < RibbonEx.Commands.Length; i++)
                {
                    pop.AddPopmenuitem(i, RibbonEx.Commands[i][0], "ID_" + RibbonEx.Commands[i][1]);
                }
            }
        }

        /// <summary>
        /// 把菜单加入 AutoCAD：保存并（重新）加载局部菜单
        /// </summary>
        public static void AddToMenu()
        {
            menu.UpdateCUI();
        }
    }
}
