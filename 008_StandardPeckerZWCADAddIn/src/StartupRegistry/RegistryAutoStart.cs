/*
 * Registers a DLL for auto-loading under per-user registry keys, one for each product listed in
 * the local machine hive, and removes those registrations again. Product names are the value names
 * of a machine-wide key. Each name is wrapped between two encoded path fragments to form a key
 * path under the current user's hive. On enable, a subkey named after the DLL file (without
 * extension) gets four values: the application name, DWORD 2, the DLL path and DWORD 1. Both hives
 * are opened in the view that matches the OS bitness. The enable methods report errors in a
 * message box, while the disable method rethrows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;

namespace StartupRegistry
{
    /// <summary>
    /// 创建或删除注册表项，用于插件自动加载
    /// </summary>
    class RegistryAutoStart
    {
        /// <summary>
        /// Each value name of the machine key is one product identifier. If that key is missing,
        /// OpenSubKey returns null and GetValueNames throws, which the callers' catch blocks
        /// receive.
        /// </summary>
        private static List<string> GetMachineProducts()
        {
            RegistryKey registryKey;
            // On 64-bit Windows the 64-bit view reads the native key even from a 32-bit process,
            // rather than the redirected copy.
            if (Environment.Is64BitOperatingSystem)
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
            return registryKey.OpenSubKey(ResourceText.Decoder.GetString(unchecked(-(-1436109875)) ^ 1436107107), false).GetValueNames().ToList();
        }
        /// <summary>
        /// Works the same way as GetMachineProducts but reads a different machine key; its list
        /// feeds EnableAutoStartFromSecondary.
        /// </summary>
        private static List<string> GetSecondaryProducts()
        {
            RegistryKey registryKey;
            if (Environment.Is64BitOperatingSystem)
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
            return registryKey.OpenSubKey(ResourceText.Decoder.GetString(unchecked(-1787256297 - 1583477568) ^ 924230535), false).GetValueNames().ToList();
        }
        public static void EnableAutoStartFromMachine(string dllPath)
        {
            try
            {
                // A missing DLL makes the method return without registering anything and without
                // any message.
                if (!System.IO.File.Exists(dllPath))
                {
                    return;
                }
                // The bool from RegisterApplication is ignored, so products whose key is absent
                // for the current user are skipped silently. An exception stops the loop, and
                // products already handled keep their entries.
                foreach (string text in GetMachineProducts())
                {
                    RegisterApplication(ResourceText.Decoder.GetString(453007770 ^ 453006496) + text + ResourceText.Decoder.GetString(1205215812 >> 4 ^ 75329172), dllPath);
                }
            }
            catch (Exception arg)
            {
                MessageBox.Show(ResourceText.Decoder.GetString(-2018721740 >> 3 ^ -252340558) + arg.Message);
            }
        }
        /// <summary>
        /// Mirrors EnableAutoStartFromMachine, using the secondary product list and
        /// RegisterApplicationSecondary.
        /// </summary>
        public static void EnableAutoStartFromSecondary(string dllPath)
        {
            try
            {
                if (!System.IO.File.Exists(dllPath))
                {
                    return;
                }
                foreach (string text in GetSecondaryProducts())
                {
                    RegisterApplicationSecondary(ResourceText.Decoder.GetString(unchecked(-(-1999094490)) ^ 1999097824) + text + ResourceText.Decoder.GetString(26961696 ^ 26962832), dllPath);
                }
            }
            catch (Exception arg)
            {
                MessageBox.Show(ResourceText.Decoder.GetString(874919455 ^ 1347695450 ^ 1685195761) + arg.Message);
            }
        }
        public static void DisableAutoStartFromMachine(string dllPath)
        {
            try
            {
                foreach (string text in GetMachineProducts())
                {
                    // Removes the subkey named ApplicationName under each product path; unlike the
                    // enable methods, there is no file-existence check first.
                    UnregisterApplication(ResourceText.Decoder.GetString(-538201633 ^ -538198811) + text + ResourceText.Decoder.GetString(786823765 << 6 ^ -1182885392), dllPath);
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so the caller sees it, unlike the enable
                // methods, which show a message box.
                throw;
            }
        }
        private static bool RegisterApplication(string keyPath, string dllPath)
        {
            RegistryKey registryKey;
            if (Environment.Is64BitOperatingSystem)
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            }
            else
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            }
            // The product key is opened writable. If it does not already exist for the current
            // user, nothing is created and false is returned.
            RegistryKey registryKey2 = registryKey.OpenSubKey(keyPath, true);
            bool result;
            if (registryKey2 == null)
            {
                result = false;
            }
            else
            {
                // CreateSubKey opens the subkey if it already exists, so registering again
                // overwrites the four values instead of failing. For example, dllPath
                // "C:\x\Foo.dll" gives the subkey "Foo".
                RegistryKey registryKey3 = registryKey2.CreateSubKey(System.IO.Path.GetFileNameWithoutExtension(dllPath));
                registryKey3.SetValue(ResourceText.Decoder.GetString(1528583580 ^ 1528584530), RegistryAutoStart.ApplicationName, RegistryValueKind.String);
                registryKey3.SetValue(ResourceText.Decoder.GetString(-658847491 ^ -658848747), 2, RegistryValueKind.DWord);
                registryKey3.SetValue(ResourceText.Decoder.GetString(-1196035913 >> 6 ^ -18687172), dllPath, RegistryValueKind.String);
                registryKey3.SetValue(ResourceText.Decoder.GetString(-1202993838 << 5 ^ 158902094), 1, RegistryValueKind.DWord);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Writes the same four kinds of values as RegisterApplication, under the secondary product
        /// path, with value names taken from separate encoded constants.
        /// </summary>
        private static bool RegisterApplicationSecondary(string keyPath, string dllPath)
        {
            RegistryKey registryKey;
            if (Environment.Is64BitOperatingSystem)
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            }
            else
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            }
            RegistryKey registryKey2 = registryKey.OpenSubKey(keyPath, true);
            bool result;
            if (registryKey2 == null)
            {
                result = false;
            }
            else
            {
                RegistryKey registryKey3 = registryKey2.CreateSubKey(System.IO.Path.GetFileNameWithoutExtension(dllPath));
                registryKey3.SetValue(ResourceText.Decoder.GetString(unchecked(-(-1440295951)) ^ 1440293057), RegistryAutoStart.ApplicationName, RegistryValueKind.String);
                registryKey3.SetValue(ResourceText.Decoder.GetString(1687672439 ^ 1798474220 ^ 262493043), 2, RegistryValueKind.DWord);
                registryKey3.SetValue(ResourceText.Decoder.GetString(-433352092 ^ -433348966), dllPath, RegistryValueKind.String);
                registryKey3.SetValue(ResourceText.Decoder.GetString(unchecked(-(-1436109875)) ^ 1436107069), 1, RegistryValueKind.DWord);
                result = true;
            }
            return result;
        }
        private static bool UnregisterApplication(string keyPath, string dllPath)
        {
            RegistryKey registryKey;
            if (Environment.Is64BitOperatingSystem)
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            }
            else
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            }
            // A missing per-user product key returns false without touching anything.
            RegistryKey registryKey2 = registryKey.OpenSubKey(keyPath, true);
            bool result;
            if (registryKey2 == null)
            {
                result = false;
            }
            else
            {
                // DeleteSubKey throws if this subkey does not exist or has children. Because the
                // caller rethrows, one such product stops the remaining deletions.
                registryKey2.DeleteSubKey(RegistryAutoStart.ApplicationName);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Initialized once with the class. It serves as the first string value written on register
        /// and as the subkey name deleted on unregister.
        /// </summary>
        private static readonly string ApplicationName = ResourceText.Decoder.GetString(1582442820 ^ 1582442380);
    }
}
