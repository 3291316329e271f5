/*
 * Extension helpers that build and reload AutoCAD partial customization (CUIX) files. A section is
 * read or created on disk, toolbars, macros, buttons, pop menus and items are added to its menu
 * group, and UpdateCUI saves it and reloads it as a partial menu. The toolbar, macro, pop menu and
 * named item helpers return null when the name or element ID already exists, so a rerun adds no
 * duplicates. Before loading, the main menu found through the MENUNAME system variable is checked
 * to decide whether the file must be unloaded first.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using IFoxCAD.Cad;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 一些工具方法.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 这个方法必须传入Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument。在别的地方不要调用，不然会有问题
        /// </summary>
        /// <param name="cuifile"></param>
        /// <param name="menuGroup"></param>
        /// <returns></returns>
        internal static CustomizationSection ReadOrCreateCUIFile(this Document doc, string cuifile, string menuGroup)
        {
            // When the file is missing, a new section carrying the menu group name is written to
            // cuifile at once and returned; otherwise the existing file is loaded and menuGroup is
            // not applied.
            if (!File.Exists(cuifile))
            {
                var cuSection = new CustomizationSection
                {
                    MenuGroupName = menuGroup
                };
                {
                    cuSection.SaveAs(cuifile);
                }
                return cuSection;
            }

            return new CustomizationSection(cuifile);
        }
        /// <summary>
        /// 添加工具栏
        /// </summary>
        /// <param name="menuGroup"></param>
        /// <param name="nameOrDescriptipn"></param>
        /// <returns></returns>
        internal static Toolbar AddSlideViewToolbar(this MenuGroup menuGroup, string nameOrDescriptipn)
        {
            Toolbar toolbar = null;
            // Returns null when a toolbar of that name already exists in the group, so callers
            // must check for null; a new toolbar starts floating and shown.
            if (menuGroup.Toolbars.IsNameFree(nameOrDescriptipn))
            {
                {
                    toolbar = new Toolbar(nameOrDescriptipn, menuGroup);
                    toolbar.ToolbarOrient = Autodesk.AutoCAD.Customization.ToolbarOrient.floating;
                    toolbar.ToolbarVisible = Autodesk.AutoCAD.Customization.ToolbarVisible.show;
                }
            }
            return toolbar;
        }
        /// <summary>
        /// 添加MenuMacro
        /// </summary>
        /// <param name="customization"></param>
        /// <param name="name"></param>
        /// <param name="macro"></param>
        /// <param name="id"></param>
        /// <param name="shortNameOrDes"></param>
        /// <param name="imgpath"></param>
        /// <returns></returns>
        internal static MenuMacro AddMacros(this CustomizationSection customization, string name, string macro, string id, string shortNameOrDes, string imgpath)
        {
            MenuGroup menuGroup = customization.MenuGroup;
            // Macros are kept in a macro group named after the menu group, which is created here
            // on first use.
            MacroGroup group = menuGroup.FindMacroGroup(menuGroup.Name);
            if (group == null)
            {
                group = new MacroGroup(menuGroup.Name, menuGroup);
            }

            // A macro whose ElementID matches id makes the method return null, so registering the
            // same command twice adds nothing.
            foreach (object oTemp in group.MenuMacros)
            {
                if (((MenuMacro)oTemp).ElementID == id)
                    return null;   //exit the function because the element exists 
            }
            // The help string is set on the item's nested macro object, and imgpath serves as both
            // the small and the large image.
            var item = new MenuMacro(group, name, macro, id) { macro = { HelpString = shortNameOrDes } };
            item.macro.SmallImage = imgpath;
            item.macro.LargeImage = imgpath;
            return item;
        }

        /// <summary>
        /// 添加ToolbarButton
        /// </summary>
        /// <param name="toolbar"></param>
        /// <param name="name"></param>
        /// <param name="macro"></param>
        /// <param name="nindex"></param>
        /// <returns></returns>
        internal static ToolbarButton AddButtons(this Toolbar toolbar, int nindex, string name, string macro)
        {
            // Argument order differs from the constructor: nindex comes first here but last in
            // ToolbarButton, and macro moves to the front.
            return new ToolbarButton(macro, name, toolbar, nindex);
        }

        /// <summary>
        /// 获取menupop
        /// </summary>
        /// <param name="menuGroup"></param>
        /// <param name="name"></param>
        /// <param name="menuMacros">MenuMacro的ElementID列表</param>
        /// <param name="selMacroName"></param>
        /// <returns></returns>
        internal static PopMenu AddMenupop(this MenuGroup menuGroup, string name, StringCollection menuMacros,
            string selMacroName)
        {
            PopMenu popMenu1 = null;
            {
                // Null is returned when a pop menu with this name already exists; menuMacros holds
                // MenuMacro ElementIDs and selMacroName is passed straight to the constructor.
                if (menuGroup.PopMenus.IsNameFree(name))
                {

                    popMenu1 = new PopMenu(name, menuMacros, selMacroName, menuGroup);

                }
            }
            return popMenu1;
        }

        internal static PopMenuItem AddPopmenuitem(this PopMenu popmenu, int nIndex, string ItemText, string macroID)
        {
            PopMenuItem item1 = null;
            // Items are matched by display name: an existing item named ItemText makes this return
            // null, and a null ItemText leaves the new item's default name.
            foreach (PopMenuItem Temp in popmenu.PopMenuItems)
            {
                if (Temp.Name == ItemText)
                    return item1;
            }
            item1 = new PopMenuItem(popmenu, nIndex);
            if (ItemText != null)
                item1.Name = ItemText;
            item1.MacroID = macroID;
            return item1;
        }

        /// <summary>
        /// Creates an item at index with neither text nor macro set.
        /// </summary>
        internal static PopMenuItem AddPopmenuitem(this PopMenu popmenu, int index)
        {
            return new PopMenuItem(popmenu, index);
        }

        /// <summary>
        /// 这个方法必须传入Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument。在别的地方不要调用，不然会有问题
        /// </summary>
        /// <param name="customization"></param>
        internal static void UpdateCUI(this CustomizationSection customization)
        {
            // Unsaved changes are written first so the reload reads them; the file is reloaded
            // whether or not anything was saved.
            if (customization.IsModified == true)
            {
                customization.Save();
            }
            var menuFileName = customization.CUIFileBaseName;
            var cuiPath = customization.CUIFileName;
            // The membership check uses the full file name, while the unload call takes the base
            // name.
            if (Env.Document.GetCurrentMenu().PartialCuiFiles.Contains(customization.CUIFileName))
            {
                Application.UnloadPartialMenu(menuFileName);
            }
            Application.LoadPartialMenu(cuiPath);
        }

        /// <summary>
        /// The membership test uses cuiPath, while unload and load both use menuFileName; LoadMenu
        /// passes the same path for both, so they agree there.
        /// </summary>
        internal static void RefreshCUI(string menuFileName, string cuiPath)
        {
            if (Env.Document.GetCurrentMenu().PartialCuiFiles.Contains(cuiPath))
            {
                Application.UnloadPartialMenu(menuFileName);
            }
            Application.LoadPartialMenu(menuFileName);
        }


        /// <summary>
        /// 加载局部菜单：path 为 .cuix 文件或其所在目录（取目录中的 .cuix）；没有菜单文件时不加载
        /// </summary>
        internal static void LoadMenu(string path, string group)
        {
            // A directory is replaced by its first .cuix file; with none, path becomes null,
            // File.Exists returns false and nothing is loaded.
            if (Directory.Exists(path))
            {
                path = Directory.GetFiles(path, "*.cuix").FirstOrDefault();
            }
            if (File.Exists(path))
            {
                RefreshCUI(path, path);
            }
        }

        /// <summary>
        /// 实体范围的四个角点（依次相连，[0] 与 [2] 为对角）
        /// </summary>
        internal static IEnumerable<Point3d> GetMinAndMaxByPoints(this Entity entity)
        {
            return GeometryHelpers.EntityPoints.GetBoundingPoints(entity);
        }

        //正确获取当前CUI文件的方式
        internal static CustomizationSection GetCurrentMenu(this Document doc)
        {
            // MENUNAME gives the main menu file without extension, so ".cuix" is appended, e.g.
            // acad becomes acad.cuix; a null value yields just ".cuix".
            var file = Core.Application.GetSystemVariable("MENUNAME");
            return new CustomizationSection(file?.ToString() + ".cuix");
        }
    }
}
