/*
 * Starts the add-in: ZWCAD calls Initialize when it loads this IExtensionApplication. It resolves
 * the install and data paths, starts logging, hooks events and the ribbon menu, then ensures the
 * local SQLite file exists, loads settings and configures WebApiClient before a background fetch.
 * A failure while resolving paths or in the final block shows a message box and rethrows; failures
 * in the middle block are only logged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Serilog;
using StandardPeckerZWCADAddIn.Program;
using CadUtilities;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Runtime;
using Exception = System.Exception;
using SQLite = System.Data.SQLite.SQLiteConnection;
using SysEnvDir = System.Environment.SpecialFolder;

namespace StandardPeckerZWCADAddIn;

public class Init : IExtensionApplication
{
    public Init()
    {
    }

    /// <summary>
    /// With isnew false an existing file is kept untouched; with isnew true it is deleted and
    /// recreated empty. Errors are logged, not thrown.
    /// </summary>
    public static void CreateDataBase(bool isnew = false)
    {
        try
        {
            //创建数据库文件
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

            SQLite.CreateFile(DataProvider.DB_FilePath); //创建数据库文件
        }
        catch (Exception ex)
        {
            Log.Logger.Error(@"创建数据库失败：" + ex.Message);
        }
    }

    public void Initialize()
    {
        LorrazoGlobal.AppDataPath = Path.Combine(Environment.GetFolderPath(SysEnvDir.ApplicationData), "StandardPecker");

        string logfilepath;
        //1. 程序当前路径，从注册表中获取
        try
        {
            LorrazoGlobal.AppCurrentPath = AppRegistor.RegRead("app");
            if (string.IsNullOrWhiteSpace(LorrazoGlobal.AppCurrentPath))
            {
                // Without a registry value, the install folder is taken to be StandardZW under the
                // host's base directory.
                LorrazoGlobal.AppCurrentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandardZW");
            }

            LorrazoGlobal.LogInit(Path.Combine(Environment.GetFolderPath(SysEnvDir.ApplicationData), "StandardPecker"));
            Log.Information($@"初始化开始，{LorrazoGlobal.AppCurrentPath}");
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(@"发生错误：" + ex);
            throw ex;
        }

        DirectoryInfo dir = new(LorrazoGlobal.AppCurrentPath);
        // Logs sit beside the install folder: for an install path C:\X\StandardZW the folder is
        // C:\X\logs.
        logfilepath = Path.Combine(dir.Parent.FullName, "logs");
        try
        {
            VersionLogger.Init(Path.Combine(logfilepath, "VersionLog.log"));
            EventEx.AddEvent(); //添加事件
            CadCommands.LoadMenuFile(); //添加菜单
        }
        catch (Exception ex)
        {
            Log.Error(@"初始化错误：" + ex.Message);
        }

        try
        {
            Varaint.ClientId = HardwareInfo.GetClientId();
            var ress = "ZW: ";
            try
            {
                string vers = (string)Application.GetSystemVariable("acadver");
                if (!string.IsNullOrWhiteSpace(vers))
                {
                    // Strips the ZCM/ prefix so only the version follows the ZW: label.
                    ress += vers.Replace("ZCM/", "");
                }
            }
            catch (Exception ex)
            {
                Log.Error(@"发生错误：" + ex.Message);
            }

            CreateDataBase(); //创建数据库
            DataProvider.InitDBOrm();


            LorrazoGlobal.LoadSettings(""); //加载系统配置
            // WebApiClient must be configured before the task below runs, because the prefix
            // request goes through it.
            WebApiClient.serverPath = LorrazoGlobal.AppSettings.ServerPath;
            WebApiClient.ClientId = Varaint.ClientId; //客户端ID
            WebApiClient.ClientType = "zw"; //客户端类型

            Task.Run(() =>
            {
                //开机启动的
                try
                {
                    // Runs off the load thread so a slow or failing server does not delay
                    // start-up; on error it is logged and StartPreFix keeps whatever value it had.
                    Varaint.StartPreFix = WebApiClient.GetStartPreFix();
                }
                catch (Exception ex)
                {
                    Log.Error("ssss1111:" + ex.Message);
                }
            });
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(@"发生错误222：" + ex.Message);
            throw ex;
        }
    }

    public void Terminate()
    {
    }
}
