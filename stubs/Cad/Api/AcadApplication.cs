// Stand-in for the AutoCAD managed API (acmgd/accoremgd), AutoCAD-only members: partial CUI menus loaded into the
// application (kept in a list and listed on the console) and Document.SendStringToExecute (runs the named
// [CommandMethod] of a loaded assembly, as the command line would).
#if AUTOCAD
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Customization;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        /// <summary>The partial menus loaded now (AutoCAD shows them in its menu bar).</summary>
        public static List<CustomizationSection> PartialMenus { get; } = new List<CustomizationSection>();

        public static bool LoadPartialMenu(string file)
        {
            if (!File.Exists(file)) return false;
            var cs = new CustomizationSection(file);
            PartialMenus.RemoveAll(m => m.CUIFileBaseName.Equals(cs.CUIFileBaseName, StringComparison.OrdinalIgnoreCase));
            PartialMenus.Add(cs);
            foreach (PopMenu pop in cs.MenuGroup.PopMenus)
                Console.WriteLine($"[menu] {cs.MenuGroup.Name}: {pop.Name} ({string.Join(", ", pop.PopMenuItems.Cast<PopMenuItem>().Select(i => i.Name + " " + cs.MenuGroup.FindMacro(i.MacroID)?.macro.Command))})");
            return true;
        }

        public static bool UnloadPartialMenu(string nameOrFile)
        {
            var name = Path.GetFileNameWithoutExtension(nameOrFile);
            return PartialMenus.RemoveAll(m => m.CUIFileBaseName.Equals(name, StringComparison.OrdinalIgnoreCase)) > 0;
        }
    }

    public partial class Document
    {
        /// <summary>Runs the command named in the string (up to the first space or ^C^C prefix stripped).</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            var name = command.Replace("^C", "").Trim().Split(' ')[0];
            var method = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                .FirstOrDefault(m => m.GetCustomAttributes(typeof(Autodesk.AutoCAD.Runtime.CommandMethodAttribute), false)
                    .Cast<Autodesk.AutoCAD.Runtime.CommandMethodAttribute>().Any(a => a.GlobalName.Equals(name, StringComparison.OrdinalIgnoreCase)));
            if (echoCommand) Console.WriteLine(name);
            if (method == null) Console.WriteLine($"Unknown command \"{name}\".");
            else method.Invoke(null, null);
        }
    }
}
#endif
