/*
 * Registers the plugin with the host CAD so that it loads automatically. AddToSupportPath puts the
 * caller's Autoload folder into the TRUSTEDPATHS system variable. RegisterAppInRegistry writes one
 * Applications subkey for the running product under the current user. KzPublish reads release
 * names from a local-machine key and writes a similar subkey for each release that qualifies.
 * Every path comes from Assembly.GetCallingAssembly, so the result depends on which assembly makes
 * the call.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Gssoft.Gscad.ApplicationServices;
using Gssoft.Gscad.DatabaseServices;
namespace AutoLoad
{
    internal static class AppRegistrar
    {
        static internal void AddToSupportPath()
        {
            // GetCallingAssembly gives the assembly whose method called AddToSupportPath, so
            // C:\Plugin\Main.dll yields C:\Plugin\Autoload.
            string name = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) + "\\Autoload";

            string trustedPath = (string)Application.GetSystemVariable("TRUSTEDPATHS");

            // This is a substring test: if the folder appears anywhere in the list, even inside a
            // longer path, nothing is written. Otherwise the folder is prepended with a semicolon
            // separator.
            if (!trustedPath.Contains(name))
            {
                trustedPath = name + ";" + trustedPath;
                Application.SetSystemVariable("TRUSTEDPATHS", trustedPath);
            }
        }

        public static bool RegisterAppInRegistry(string filePath)
        {
            // 注册CAD自动加载
            RegistryKey installRkey = Registry.CurrentUser.OpenSubKey(HostApplicationServices.Current.UserRegistryProductRootKey + @"\Applications", true);

            // OpenSubKey returns null when the product has no Applications key; nothing is created
            // and the caller gets false.
            if (installRkey == null)
            {
                return false;
            }

            // CreateSubKey opens an existing key of the same name, so registering the same file
            // again overwrites the four values instead of adding an entry. D:\x\Foo.dll becomes
            // subkey "Foo".
            RegistryKey kzRkey = installRkey.CreateSubKey(Path.GetFileNameWithoutExtension(filePath));
            kzRkey.SetValue("DESCRIPTION", Path.GetFileNameWithoutExtension(filePath), RegistryValueKind.String);
            kzRkey.SetValue("LOADCTRLS", 2, RegistryValueKind.DWord); // 2表示只要加载DWG文件即启动
            kzRkey.SetValue("LOADER", filePath, RegistryValueKind.String);
            kzRkey.SetValue("MANAGED", 1, RegistryValueKind.DWord); // 1表示托管（.dll文件）
            kzRkey.Close();
            installRkey.Close();

            return true;
        }

        public static void KzPublish()
        {
            var currentPath = System.Reflection.Assembly.GetCallingAssembly().Location;
            //获取CAD启动菜单文件
            string newCADPathToSave = currentPath.Replace("\\bin\\Debug", "");
            // These are value names, not subkeys; each one is later spliced into a current-user
            // registry path.
            List<string> regValueNameList = GetLocalMachineValueNames();
            //根据注册表key获取CAD菜单
            foreach (string regValueName in regValueNameList)
            {
                // Only names with exactly four backslash-separated parts are used. The third part
                // has "R" removed and is parsed, so "R20.1" gives 20.1.
                string[] keyParts = regValueName.Split('\\');

                if (keyParts.Length != 4)
                {
                    continue;
                }

                if (!double.TryParse(keyParts[2].Replace("R", ""), out double version))
                {
                    continue;
                }

                if (version < 19.0)
                {
                    continue; //版本低于19的不自动加载菜单
                }

                //申明cad版本对应的路径，判断改赋值菜单路径
                string newPath = null;
                // For release 20 and above, LOADER gets the assembly path itself. For 19.x it gets
                // the path with "\bin\Debug" cut out, so ...\bin\Debug\Foo.dll becomes
                // ...\Foo.dll.
                if (version >= 20)
                {
                    newPath = currentPath;// LOADER 须指向插件文件，而非其所在目录
                }
                else
                {
                    newPath = newCADPathToSave;
                }

                // Releases whose composed key is absent under the current user are skipped without
                // notice.
                string MenusKey = @"SOFTWARE\Autodesk\AutoCAD" + @"\" + regValueName + @"\enu" + @"\Applications";
                //仅在注册表添加启动菜单
                RegistryKey appRkey2 = Registry.CurrentUser.OpenSubKey(MenusKey, true);
                if (appRkey2 != null)
                {
                    RegistryKey kzRkey2 = appRkey2.CreateSubKey(Path.GetFileNameWithoutExtension(newPath));
                    kzRkey2.SetValue("DESCRIPTION", Path.GetFileNameWithoutExtension(newPath), RegistryValueKind.String);
                    kzRkey2.SetValue("LOADCTRLS", 2, RegistryValueKind.DWord); // 2表示只要加载DWG文件即启动
                    kzRkey2.SetValue("LOADER", newPath, RegistryValueKind.String);
                    kzRkey2.SetValue("MANAGED", 1, RegistryValueKind.DWord); // 1表示托管（.dll文件）
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the key does not exist, so KzPublish then writes nothing.
        /// </summary>
        public static List<string> GetLocalMachineValueNames()
        {
            List<string> regValueNameList = new List<string>();
            RegistryKey appRkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Gstarsoft\Gstarcad\Applications\");

            if (appRkey != null)
            {
                foreach (string regValueName in appRkey.GetValueNames())
                {
                    regValueNameList.Add(regValueName);
                }
            }

            return regValueNameList;
        }

        public static bool RegisterCallingAssembly()
        {
            // The path registered is that of whoever called RegisterCallingAssembly, not
            // necessarily this class's assembly.
            return RegisterAppInRegistry(Assembly.GetCallingAssembly().Location);
        }
    }
}
