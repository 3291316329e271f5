// Stand-in for the ZWCAD managed API (ZwManaged), ZWCAD-only members: partial menus loaded into the application
// (kept in a list and listed on the console, as ZWCAD shows them in its menu bar / ribbon).
#if ZWCAD
using System;
using System.Collections.Generic;
using System.IO;

namespace ZwSoft.ZwCAD.ApplicationServices
{
    public static partial class Application
    {
        /// <summary>The partial menu files loaded now.</summary>
        public static List<string> PartialMenus { get; } = new List<string>();

        public static bool LoadPartialMenu(string file)
        {
            if (!File.Exists(file))
            {
                Console.WriteLine($"[menu] {file} not found");
                return false;
            }
            UnloadPartialMenu(file);
            PartialMenus.Add(Path.GetFullPath(file));
            Console.WriteLine($"[menu] loaded {Path.GetFileNameWithoutExtension(file)} ({file})");
            return true;
        }

        public static bool UnloadPartialMenu(string nameOrFile)
        {
            var name = Path.GetFileNameWithoutExtension(nameOrFile);
            return PartialMenus.RemoveAll(m => Path.GetFileNameWithoutExtension(m).Equals(name, StringComparison.OrdinalIgnoreCase)) > 0;
        }
    }
}
#endif
