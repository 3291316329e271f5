/*
 * Loads the add-in into AutoCAD and prepares everything it needs at startup. Initialize runs in a
 * fixed order: it sets the data and install paths, starts logging, adds the menus, ribbon and
 * toolbar, creates the SQLite database file, initialises the ORM, loads settings and configures
 * the web client. It then fetches a start prefix in the background. Failures in the first and last
 * blocks show a message and rethrow, which stops the load, while menu, ribbon and toolbar failures
 * are only logged and shown. EventEx retries adding the ribbon whenever the PSTYLEPOLICY system
 * variable changes, and stops once RibbonEx.isAdded is set.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;

using Serilog;

using StandardPeckerCADAddIn.Program;

using Z.ExtensionMethods;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = System.Exception;

namespace StandardPeckerCADAddIn
{
    // ReSharper disable once UnusedType.Global
    public class Init : IExtensionApplication
    {
        /// <summary>
        /// 创建数据库
        /// </summary>
        public static void CreateDataBase( bool isnew = false)
        {
            // When isnew is false, an existing file is kept and the method returns early. When it
            // is true, the file is deleted and recreated empty. A missing file is created in
            // either case. Errors are logged, not rethrown, so Initialize still goes on to
            // InitDBOrm.
            try
            {
                if (File.Exists(DataProvider.DB_FilePath))
                {
                    if (isnew)
                    {
                        File.Delete(DataProvider.DB_FilePath);
                    }
                    else
                    {
                        return;
                    }
                }

                System.Data.SQLite.SQLiteConnection.CreateFile(DataProvider.DB_FilePath);
            }
            catch (Exception e)
            {
                Log.Logger.Error("创建数据库时发生错误" + e.Message);
            }
        }

        public void Initialize()
        {
            try
            {
                LorrazoGlobal.AppDataPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorrazo"
                );

                // The install path comes from the registry value "CurrentPath". An empty value
                // shows a message, but loading continues.
                LorrazoGlobal.AppCurrentPath = AppRegistor.RegRead("CurrentPath");
                if (LorrazoGlobal.AppCurrentPath.IsNullOrWhiteSpace())
                {
                    MessageBox.Show("请出现问题，请重试");
                }

                LorrazoGlobal.LogInit("StandardPecker.log");
            }
            catch (Exception e)
            {
                MessageBox.Show("加载插件发生错误" + e.Message);
                throw e;
            }

            // This fallback runs only when the registry gave no path. It uses the parent of the
            // working directory plus "DesinerApp", and it comes after LogInit has already run.
            if (LorrazoGlobal.AppCurrentPath.IsNullOrWhiteSpace())
            {
                //单独开发时，需要手动创建数据库目录
                LorrazoGlobal.AppCurrentPath = Path.Combine(Directory.GetParent(Environment.CurrentDirectory).FullName,
                    "DesinerApp");
            }

            try
            {
                MenuDLL.Start.StartMenu();
                MenuDLL.Start.AddToMenu();

                // The ribbon may not be addable this early, so AddEvent below registers a handler
                // that tries again later.
                RibbonEx.AddRibbon();

                EventEx.AddEvent();
            }
            catch (Exception e)
            {
                Log.Error("添加选项卡时发生错误" + e.Message);
                MessageBox.Show("添加选项卡时发生错误" + e.Message);
            }

            try
            {
                Main.AddMenu();
            }
            catch (Exception e)
            {
                Log.Error("添加模板工具栏发生错误" + e.Message);
                MessageBox.Show("添加模板工具栏发生错误" + e.Message);
            }

            // The client id is read here, before the web client below is given it.
            Varaint.ClientId = HardwareInfo.GetClientId();

            try
            {
                // The order matters here. The database file must exist before InitDBOrm runs, and
                // the settings must be loaded before ServerPath is read from them.
                CreateDataBase();
                DataProvider.InitDBOrm();

                LorrazoGlobal.LoadSettings("");

                WebApiClient.serverPath = LorrazoGlobal.AppSettings.ServerPath;
                WebApiClient.ClientId = Varaint.ClientId;
                WebApiClient.ClientType = "CAD";

                // The prefix is fetched on a thread-pool task so that loading does not wait on the
                // server. A failure is only logged, and StartPreFix keeps its previous value.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        Varaint.StartPreFix = WebApiClient.GetStartPreFix();
                    }
                    catch (Exception e)
                    {
                        Log.Error("获取开始前缀名时发生错误：" + e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                MessageBox.Show("初始化时发生错误" + e.Message);
                throw e;
            }
        }

        public void Terminate()
        {
        }
    }

    public static class EventEx
    {
        public static void AddEvent()
        {
            // Removing the handler before adding it keeps exactly one subscription, even if
            // AddEvent is called more than once.
            Application.SystemVariableChanged -= AddTab;
            Application.SystemVariableChanged += AddTab;
        }

        private static void AddTab(object sender, SystemVariableChangedEventArgs e)
        {
            // RibbonEx.isAdded is checked both before and after the attempt, so the handler
            // unsubscribes itself as soon as the ribbon exists.
            if (RibbonEx.isAdded)
            {
                Application.SystemVariableChanged -= AddTab;
                return;
            }

            if (e.Name.ToUpper() == "PSTYLEPOLICY")
            {
                RibbonEx.AddRibbon();
            }

            if (RibbonEx.isAdded)
            {
                Application.SystemVariableChanged -= AddTab;
                return;
            }
        }
    }
}
