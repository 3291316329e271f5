/*
 * Plugin entry point for the CAD host. Initialize resolves the application and data paths and
 * starts Serilog. It then hooks the system-variable event and refreshes the mini-program text.
 * Finally it builds the client id, ensures the SQLite file and ORM, loads settings into
 * WebApiClient, and fetches the start prefix in the background. Failures in logging setup or in
 * the client/database block show a message box and rethrow. A failure in the event/text block is
 * only logged. Terminate does nothing.
 */
using System;
using System.Threading.Tasks;
using Gssoft.Gscad.ApplicationServices;
using Gssoft.Gscad.Runtime;
using Gssoft.Gscad.Windows;

using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Serilog;
using StandardPeckerGstarCAD2026.Program;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Exception = System.Exception;
namespace StandardPeckerGstarCAD2026
{
    public class Init : IExtensionApplication
    {
        /// <summary>
        /// With isnew false an existing file is kept. With isnew true it is deleted and recreated.
        /// Any I/O error is logged, not thrown.
        /// </summary>
        public static void CreateDataBase(bool isnew = false)
        {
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
            catch (Exception ex)
            {
                Log.Logger.Error("创建数据库文件异常" + ex.Message);
            }
        }
        public void Initialize()
        {
            //读取应用路径、日志配置
            LorrazoGlobal.AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QRDebugClient");

            try
            {
                // Path comes from the registry value "StandardPecker". When it is blank, it falls
                // back to BaseDirectory\QRDebugClient.
                LorrazoGlobal.AppCurrentPath = AppRegistor.RegRead("StandardPecker");
                if (LorrazoGlobal.AppCurrentPath.IsNullOrWhiteSpace())
                {
                    LorrazoGlobal.AppCurrentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QRDebugClient");
                }

                // Logging is initialized here, before any Serilog call in this method or the later
                // catch blocks.
                LorrazoGlobal.LogInit("program_data");
                Serilog.Log.Information("远程服务路径" + LorrazoGlobal.AppCurrentPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化日志功能异常" + ex.ToString());
                throw ex;
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(LorrazoGlobal.AppCurrentPath);

            // Config folder is a sibling of the app folder, e.g. AppCurrentPath
            // C:\App\QRDebugClient gives C:\App\qrdebugweb\configs.
            var configDirPath = Path.Combine(directoryInfo.Parent.FullName, "qrdebugweb", "configs");

            try
            {
                Path.Combine(configDirPath, "sqlite.db").CreateFileDirNotExist();
                // AddEvent and UpdateAboutText share one try, so a failure in either is only
                // logged and startup continues.
                EventEx.AddEvent();
                //在程序启动时调用初始化方法，这样就完成了自动挂载本地事件。

                MiniprogramEx.UpdateAboutText();
            }
            catch (Exception ex)
            {
                Log.Error("更新小程序介绍语" + ex.Message);
            }

            try
            {
                Program.Varaint.ClientId = HardwareInfo.GetClientId();


                string pc_clientid = "";

                // Inner try keeps a SITENAME read failure away from the outer catch, which would
                // show a dialog and rethrow.
                try
                {

                    var site_name = (string)Gssoft.Gscad.ApplicationServices.Core.Application.GetSystemVariable("SITENAME");
                    if (!site_name.IsNullOrWhiteSpace())
                        pc_clientid += site_name.Replace("莱顿", "垒顿");
                }
                catch (Exception ex)
                {
                    Log.Error("获取sitename异常" + ex.Message);
                }


                // Runs before InitDBOrm so that the database file exists. false keeps any existing
                // data.
                CreateDataBase(false);
                DataProvider.InitDBOrm();



                // Must run before the next line, which reads AppSettings.ServerPath.
                LorrazoGlobal.LoadSettings("");

                WebApiClient.serverPath = LorrazoGlobal.AppSettings.ServerPath;
                WebApiClient.ClientId = Varaint.ClientId;
                WebApiClient.ClientType = "mymst_cad";


                // Fire-and-forget. StartPreFix stays unset until the request finishes, and errors
                // are logged inside because nothing awaits the task.
                Task.Run(() =>
                {
                    try
                    {
                        Program.Varaint.StartPreFix = WebApiClient.GetStartPreFix();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("void Initialize()" + ex.Message);
                    }
                });



            }
            catch (Exception ex)
            {
                MessageBox.Show("初始图像环境异常" + ex.Message);
                throw ex;
            }
        }

        public void Terminate()
        {

        }
    }


    /// <summary>
    /// AddEvent first removes the handler and then adds it, so calling it more than once still
    /// leaves a single subscription.
    /// </summary>
    public static class EventEx
    {

        /// <summary>
        /// 事件
        /// </summary>
        public static void AddEvent()
        {

            //在初始化的时候给事件控件添加一个函数完成事件的挂载
            Gssoft.Gscad.ApplicationServices.Core.Application.SystemVariableChanged -= eventhandle;
            Gssoft.Gscad.ApplicationServices.Core.Application.SystemVariableChanged += eventhandle;//挂载系统变量发生改变事件的本地事件
        }


        /// <summary>
        /// 系统变量变化
        /// </summary>
        private static void eventhandle(object sender, Gssoft.Gscad.ApplicationServices.SystemVariableChangedEventArgs e)
        {
        }


    }
}
