/*
 * Initialize runs when the host loads the extension. It sets global paths, starts logging, adds an
 * interop reference and the event hook, creates the SQLite file if it is missing, and initialises
 * the ORM. It then loads settings, configures the web API client and fetches a start prefix on a
 * background task. The order matters: logging precedes the Log calls, the file exists before
 * InitDBOrm, and settings load before WebApiClient.serverPath is read.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Gssoft.Gscad.Runtime;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Serilog;
using StandardPeckerGstarCAD2025.Program;
using Z.ExtensionMethods;
using Exception = System.Exception;

namespace StandardPeckerGstarCAD2025
{
    public class Init : IExtensionApplication
    {
        ///<summary>
        /// 创建数据库
        ///</summary>
        /// <param name="isnew">false:不覆盖，true:删除历史数据，新建数据库</param>
        public static void CreateDataBase(bool isnew = false)
        {
            // With isnew false an existing file is kept and nothing happens. With isnew true it is
            // deleted and replaced by an empty file. I/O errors are only logged, so callers carry
            // on even without a file.
            try
            {
                if (File.Exists(DataProvider.DB_FilePath))
                {
                    if (isnew)
                    {
                        File.Delete(DataProvider.DB_FilePath);
                    }
                    else
                        return;
                }

                SQLiteConnection.CreateFile(DataProvider.DB_FilePath);
            }
            catch (Exception ex)
            {
                Log.Logger.Error("创建数据库错误" + ex.Message);
            }
        }

        public void Initialize()
        {
            #region 初始化环境

            //取AppData路径
            LorrazoGlobal.AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrinoVo");

            // A failure while reading the path or setting up logging is shown and rethrown, which
            // stops the rest of Initialize.
            try
            {
                //取插件当前载入路径
                LorrazoGlobal.AppCurrentPath = AppRegistor.RegRead("standardpecker");
                // An empty or whitespace registry value falls back to "Autoload" under the app
                // domain base directory.
                if (LorrazoGlobal.AppCurrentPath.IsNullOrWhiteSpace())
                {
                    LorrazoGlobal.AppCurrentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autoload");
                }

                //日志初始化
                LorrazoGlobal.LogInit("StandardPecker.log");
                Log.Information("AppCurrentPath:" + LorrazoGlobal.AppCurrentPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Application init error:" + ex.ToString());
                throw ex;
            }

            var di = new DirectoryInfo(LorrazoGlobal.AppCurrentPath);
            // The inspector folder is a sibling of the current path: C:\P\Autoload gives
            // C:\P\Gstarinspector.
            string fileinspector = Path.Combine(di.Parent.FullName, "Gstarinspector");

            #endregion

            //添加参照
            try
            {
                // These three steps share one try, so a failing AddReference also skips EventEx
                // and the about text. Errors are only logged and loading continues.
                ReferenceLoader.AddReference(Path.Combine(fileinspector, @"Interop.cadZoen_ax60lib.dll"));
                EventEx.AddEvent();
                MiniprogramEx.UpdateAboutText();

            }
            catch (Exception ex)
            {
                Log.Error("AddReference 添加引用错误" + ex.Message);
            }

            #region 初始化数据

            try
            {
                // The client id is computed once and reused for WebApiClient below.
                Varaint.ClientId = HardwareInfo.GetClientId();

                // The default argument keeps an existing database and its data.
                CreateDataBase();
                DataProvider.InitDBOrm();
                //加载系统参数
                LorrazoGlobal.LoadSettings("");
                
                WebApiClient.serverPath = LorrazoGlobal.AppSettings.ServerPath;
                WebApiClient.ClientId = Varaint.ClientId;
                WebApiClient.ClientType = "GstarCAD";
                
                // The request does not block loading; StartPreFix keeps its previous value until
                // it finishes, and a failure is only logged.
                Task.Run(() =>
                {
                    try
                    {
                        Varaint.StartPreFix = WebApiClient.GetStartPreFix();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("GetStartPreFix error: " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                // Unlike the reference block, a failure here is shown and rethrown.
                MessageBox.Show("Init error" + ex.Message);
                throw ex;
            }

            #endregion
        }

        public void Terminate()
        {
        }
    }
}
