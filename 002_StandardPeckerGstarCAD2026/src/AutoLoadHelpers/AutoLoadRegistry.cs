/*
 * Registers the calling assembly with the GstarCAD host so that it is loaded there. The registry
 * helpers write the same four values (DESCRIPTION, MANAGED, LOADER, LOADCTRLS) under a
 * per-assembly subkey of a current-user Applications key. RegisterAssemblyKey does this for the
 * running product only. RegisterVersionedAssemblies does it for each product version whose name is
 * listed as a value under HKLM\SOFTWARE\GRAPECITY. RegisterAppPath instead prepends the assembly
 * folder to SUPPORTPATH. Each method uses GetCallingAssembly, so the path recorded is the caller's
 * assembly, not this helper's.
 */
using Gssoft.Gscad.ApplicationServices;
using Gssoft.Gscad.DatabaseServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace AutoLoadHelpers
{
    static class AutoLoadRegistry
    {
        internal static void RegisterAppPath()
        {
            // The trailing ";" makes the entry ready to prepend, e.g. folder C:\x becomes "C:\x;"
            // in front of the existing SUPPORTPATH.
            string path = System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) + @";";
            var syspath = (string)Application.GetSystemVariable(@"SUPPORTPATH");
            // Substring check, so a second call does not prepend the folder again.
            if (!syspath.Contains(path))
            {
                syspath = path + syspath;
                Application.SetSystemVariable("SUPPORTPATH", syspath);
            }
        }

        /// <summary>
        /// 设置注册表
        /// </summary>
        public static bool RegisterAssemblyKey(string v)
        {
            string reg_item = HostApplicationServices.Current.UserRegistryProductRootKey + @"\" + @"Applications";
            RegistryKey appkey = Registry.CurrentUser.OpenSubKey(reg_item, true);
            // Returns false without creating anything when the product's Applications key does not
            // exist yet.
            if (appkey == null) return false;
            // Subkey is named after the file without extension, e.g. "Foo" for C:\a\Foo.dll.
            // CreateSubKey opens an existing key, so repeated calls overwrite the same values.
            RegistryKey myappkey = appkey.CreateSubKey(Path.GetFileNameWithoutExtension(v));
            myappkey.SetValue(@"DESCRIPTION", Path.GetFileNameWithoutExtension(v), RegistryValueKind.String);
            myappkey.SetValue(@"MANAGED", 2, RegistryValueKind.DWord);
            myappkey.SetValue(@"LOADER", v, RegistryValueKind.String);

            myappkey.SetValue(@"LOADCTRLS", 1, RegistryValueKind.DWord);
            return true;
        }
        public static void RegisterVersionedAssemblies()
        {
            var path = System.Reflection.Assembly.GetCallingAssembly().Location;
            // Replace leaves the path unchanged when the fragment is absent, e.g. ...\2026\Foo.dll
            // becomes ...\2022\Foo.dll.
            var path_22 = path.Replace(@"\2026", @"\2022");
            var path_20 = path.Replace(@"\gcadnet", @"\gcadnet2020");


            var appAssemblys = GetProductVersionKeys();
            // 这里筛选了所有以 gcadnet 开头的 keyName来激活.net应用程序
            foreach (var v in appAssemblys)
            {
                var ss = v.Split('\\');
                // Only names with exactly four backslash-separated segments are used. The third
                // segment minus "gcadnet" must parse as a number, e.g. "A\B\gcadnet20\C" gives 20.
                if (ss.Length != 4) continue;

                double x;
                if (!double.TryParse(ss[2].Replace("gcadnet", ""), out x)) continue;
                if (x < 19) continue;

                // Trace: 20 or more selects path_20, 19 selects path_22, and below 19 was already
                // skipped.
                var str = x >= 20 ? path_20 : path_22;
                var reg_item = @"SOFTWARE\GrapeCity\" + v + @"\Applications";
                RegistryKey appkey = Registry.CurrentUser.OpenSubKey(reg_item, true);
                if (appkey == null) continue;
                RegistryKey myappkey = appkey.CreateSubKey(Path.GetFileNameWithoutExtension(str));
                myappkey.SetValue(@"DESCRIPTION", Path.GetFileNameWithoutExtension(str), RegistryValueKind.String);
                myappkey.SetValue(@"MANAGED", 2, RegistryValueKind.DWord);
                myappkey.SetValue(@"LOADER", str, RegistryValueKind.String);
                myappkey.SetValue(@"LOADCTRLS", 1, RegistryValueKind.DWord);

            }
        }

        public static List<string> GetProductVersionKeys()
        {
            List<string> appAssemblys = new List<string>();
            // Collects value names, not subkey names, and returns an empty list when the key is
            // absent.
            var appkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\GRAPECITY");
            if (appkey != null)
            {
                foreach (var v in appkey.GetValueNames())
                {
                    appAssemblys.Add(v);
                }
            }
            return appAssemblys;
        }

        /// <summary>
        /// GetCallingAssembly here yields the assembly that called this method, whose location is
        /// then registered.
        /// </summary>
        public static bool RegisterCallingAssembly()
        {
            return RegisterAssemblyKey(System.Reflection.Assembly.GetCallingAssembly().Location);
        }
    }


}
