/*
 * Builds one process-wide FreeSql instance over SQLite and stores it in a static property that
 * callers use after InitDBOrm has run. The database file path is derived from
 * LorrazoGlobal.AppDataPath, so that value must be set before the path or connection string is
 * read.
 */
using FreeSql;
using Lorrazo.StandardPecker.Common;
using System;
using System.Data.Common;
using System.IO;

namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// 数据库访问提供者
    /// </summary>
    public class DataProvider
    {
        public static IFreeSql fsql { get; set; }

        public static string DB_FilePath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LorrazoGlobal.AppDataPath))
                {
                    throw new Exception("LorrazoGlobal.AppDataPath属性为空 该属性在Program.cs的静态构造函数中进行初始化");
                }
                // Creates the folder so SQLite can create the database file on first open; this
                // does nothing if the folder already exists.
                Directory.CreateDirectory(LorrazoGlobal.AppDataPath);
                return Path.Combine(LorrazoGlobal.AppDataPath, "StandardPecker.db");
            }
        }

        public static string DB_ConnectString
        {
            get
            {
                return "Data Source=" + DB_FilePath;
            }
        }

        public static void InitDBOrm()
        {
            try
            {
                // Automatic structure sync lets FreeSql create or alter tables to match the entity
                // classes.
                fsql = new FreeSqlBuilder().UseConnectionString(DataType.Sqlite, DB_ConnectString).UseAutoSyncStructure(true).Build();
            }
            catch (Exception exp)
            {
                throw new Exception("创建ORM 出现异常 " + exp.Message);
            }
        }
        public static void InitDBOrm(DbConnection dbConn)
        {
            try
            {
                // The factory returns the one supplied connection on every call.
                fsql = new FreeSqlBuilder().UseConnectionFactory(DataType.Sqlite, () => dbConn).UseAutoSyncStructure(true).Build();
            }
            catch (Exception exp)
            {
                throw new Exception("创建ORM 出现异常 " + exp.Message);
            }
        }
    }
}
