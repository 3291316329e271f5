using System;
using System.Data.SQLite;
using System.IO;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Serilog;
using Xunit;

namespace StandardPecker.Tests.Libraries
{
    /// <summary>The start-up pieces each plug-in's Initialize calls, in its order.</summary>
    public class StartupTests
    {
        [Fact]
        public void SettingsLogAndDatabaseOnAFreshFolder()
        {
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "sp-tests", Guid.NewGuid().ToString("N"));

            LorrazoGlobal.LogInit("StandardPecker.log");
            Log.Information("启动");
            Log.CloseAndFlush();
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(LorrazoGlobal.AppDataPath, "logs")));

            SQLiteConnection.CreateFile(DataProvider.DB_FilePath);
            DataProvider.InitDBOrm();
            new DataService().AddStd(new StandardInfo { Id = IdProvider.NextLong(), File = "f", Code = "GB 50016-2014" });
            Assert.True(File.Exists(Path.Combine(LorrazoGlobal.AppDataPath, "StandardPecker.db")));
            Assert.Single(new DataService().GetResult("f"));

            LorrazoGlobal.LoadSettings("");
            Assert.StartsWith("http://127.0.0.1:", LorrazoGlobal.AppSettings.ServerPath);
        }
    }
}
