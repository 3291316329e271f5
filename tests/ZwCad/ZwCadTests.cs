using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using StandardPecker.Tests.Server;
using StandardPeckerZWCADAddIn;
using StandardPeckerZWCADAddIn.Program;
using Xunit;
using static StandardPecker.Tests.FormsHelpers;
using ZwSoft.ZwCAD.DatabaseServices;
using CadApp = ZwSoft.ZwCAD.ApplicationServices.Application;
using CoreApp = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace StandardPecker.Tests.ZwCad
{
    /// <summary>
    /// ZWCAD plug-in in the ZWCAD host stand-in: Initialize and AddMenu, then behind the log-in check the analyst over
    /// the sample drawing (stubs/Cad/sample.txt), DataCom against the server stand-in, and the result grid.
    /// %APPDATA% (XDG_CONFIG_HOME under Mono) is a fresh folder per test, so no token is there and none is written.
    /// </summary>
    [Collection("CadHost")]
    public class ZwCadTests : IDisposable
    {
        private static readonly string Dir = Path.GetDirectoryName(typeof(ZwCadTests).Assembly.Location);
        private static readonly string Sample = Path.Combine(Dir, "sample.txt");
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string config = Path.Combine(Path.GetTempPath(), "sp-tests", "zw-" + Guid.NewGuid().ToString("N"));
        private readonly string appData;
        private readonly DataService service = new DataService();
        private readonly string docId;

        public ZwCadTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            appData = Path.Combine(config, "StandardPecker");
            Directory.CreateDirectory(appData);
            docId = SecurityUtil.MD5(CoreApp.DocumentManager.Open(Sample).Name);
        }

        public void Dispose() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);

        /// <summary>Init.Initialize as the host calls it, with the shipped settings pointed at the server stand-in.</summary>
        private static void Load()
        {
            var url = ServerFixture.Start();
            var settings = Path.Combine(Dir, "appsettings.json");
            var shipped = File.ReadAllText(settings);
            File.WriteAllText(settings, shipped.Replace("http://127.0.0.1:5080", url.TrimEnd('/')));
            try
            {
                new Init().Initialize();
            }
            finally
            {
                File.WriteAllText(settings, shipped);
            }
            var end = DateTime.Now.AddSeconds(20);
            while (Varaint.StartPreFix == null && DateTime.Now < end) Thread.Sleep(50);
        }

        /// <summary>Runs a [CommandMethod] of the plug-in as the host does at its Command: prompt.</summary>
        private static void Command(string name) =>
            typeof(Init).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                .Single(m => m.GetCustomAttributes<ZwSoft.ZwCAD.Runtime.CommandMethodAttribute>().Any(a => a.GlobalName == name))
                .Invoke(null, null);

        private IList<StandardInfo> Analyse(frmStandardStart frm)
        {
            bool? ok = null;
            string message = null;
            new DocumentAnalyst(frm, frm.UpdateProgress, (f, m) => { ok = f; message = m; return ""; }).AnalysisDocument();
            PumpUntil(() => ok != null);
            Assert.True(ok, message);
            Assert.Equal(10, Find<ProgressBar>(frm, "progressBar").Value);     // the start form reads the analyst's progress
            Assert.StartsWith("开始解析标准文档", Find<Label>(frm, "lblStatus").Text);
            return service.GetResult(docId);
        }

        private (bool? ok, string message) Check(frmStandardStart frm, IList<StandardInfo> rows)
        {
            bool? ok = null;
            string message = null;
            new DataCom(frm, rows, (f, m) => { ok = f; message = m; return ""; }).AnalysisDataByAPI();
            PumpUntil(() => ok != null);
            return (ok, message);
        }

        [Fact]
        public void InitializeSetsUpPathsDatabaseSettingsClientPrefixesAndMenu()
        {
            File.WriteAllText(Path.Combine(appData, "ribbon.dll"), "");

            Load();

            Assert.Equal(appData, LorrazoGlobal.AppDataPath);
            Assert.True(File.Exists(Path.Combine(appData, "StandardPecker.db")));
            Assert.Equal("zw", WebApiClient.ClientType);
            Assert.False(string.IsNullOrEmpty(Varaint.ClientId));
            Assert.Contains("GB/T", Varaint.StartPreFix);
            Assert.Contains("JGJ", Varaint.StartPreFix);
            Assert.Contains("StandardPeckerZWCADAddIn", File.ReadAllText(Path.Combine(Dir, "logs", "VersionLog.log")));
            Assert.Contains(Path.Combine(appData, "ribbon.dll"), CadApp.PartialMenus);
            Assert.Null(LorrazoGlobal.GetToken());
        }

        [Fact]
        public void AddMenuLoadsTheMenuFromAppDataElseFromTheInstallFolder()
        {
            Load();
            var menu = Path.Combine(appData, "ribbon.dll");
            File.WriteAllText(menu, "");

            Command("AddMenu");
            Command("AddMenu");
            Assert.Single(CadApp.PartialMenus, menu);

            File.Delete(menu);
            Command("AddMenu");
            Assert.Empty(CadApp.PartialMenus);

            var installed = Path.Combine(LorrazoGlobal.AppCurrentPath, "Res", "ribbon.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(installed));
            File.WriteAllText(installed, "");
            try
            {
                Command("AddMenu");
                Assert.Single(CadApp.PartialMenus, installed);
            }
            finally
            {
                File.Delete(installed);
            }
        }

        [Fact]
        public void AnalystScansTextMTextAndNestedBlockWithCorners()
        {
            Load();
            using var frm = new frmStandardStart();
            _ = frm.Handle;

            var rows = Analyse(frm);

            var byCode = rows.ToDictionary(x => x.Code);
            Assert.Equal(new[] { "GB 50003-2011", "GB 50009-2012", "GB 50010-2010", "GB 50016-2014", "GB 50017-2017" }, byCode.Keys.OrderBy(x => x));
            Assert.All(rows, r => Assert.True(r.Visable));
            var nested = byCode["GB 50017-2017"].Points.Split('|').Select(p => p.Split(',').Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(4, nested.Length);
            Assert.Equal(new[] { 305.0, 25.0 }, nested[0]);          // block 图签 at (300,10) + 图签说明 at (5,5) + text at (0,10)
            Assert.Equal(27.5, nested[2][1], 6);                      // [2] is the opposite corner, one text height up
            Assert.Equal(nested[0][1], nested[1][1], 6);
        }

        [Fact]
        public void DataComPostsToStandardCheckAndStoresTheVerdicts()
        {
            Load();
            using var frm = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = frm.Handle;

            var (ok, message) = Check(frm, Analyse(frm));

            Assert.True(ok, message);
            Assert.Equal("计算通过！", message);
            var byCode = service.GetResult(docId).ToDictionary(x => x.Code);
            Assert.All(byCode.Values, r => Assert.False(string.IsNullOrEmpty(r.Tags)));
            Assert.Equal(StandardName.SituGood, byCode["GB 50009-2012"].Tags.Split('/')[0]);
            Assert.Equal("GB 50016-2014", byCode["GB 50016-2014"].Tuijian_Code);
            Assert.StartsWith(StandardName.StandardNotFound, byCode["GB 50017-2017"].Tags);     // not in the catalogue
        }

        [Fact]
        public void DataComAfterTheDialogIsClosedKeepsTheVerdicts()
        {
            Load();
            var frm = new frmStandardStart();
            _ = frm.Handle;
            var rows = Analyse(frm);
            AssertCheckAfterTheDialogClosedKeepsTheVerdicts(frm, back => new DataCom(frm, rows, back).AnalysisDataByAPI(), () => service.GetResult(docId));
        }

        [Theory]
        [InlineData(false, "接口不存在")]
        [InlineData(true, "无法连接服务器")]
        public void DataComReportsServerErrorsAndStoresNothing(bool unreachable, string expected)
        {
            Load();
            using var frm = new frmStandardStart();
            _ = frm.Handle;
            var rows = Analyse(frm);
            WebApiClient.serverPath = unreachable ? $"http://127.0.0.1:{ServerFixture.FreePort()}/" : ServerFixture.Start() + "nope/";
            try
            {
                var (ok, message) = Check(frm, rows);
                Assert.False(ok);
                Assert.Contains(expected, message);
            }
            finally
            {
                ServerFixture.Start();
            }
            Assert.All(service.GetResult(docId), r => Assert.True(string.IsNullOrEmpty(r.Tags)));
        }

        /// <summary>
        /// Runs the command and closes the modal dialogs it shows, topmost first, unless act handles one; returns their
        /// texts (of a message box: its message).
        /// </summary>
        private static List<string> Dialogs(string name, Func<Form, bool> act = null)
        {
            var shown = new List<string>();
            using var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null || act?.Invoke(f) == true) return;
                shown.Add(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as string ?? f.Text);
                f.Close();
            };
            timer.Start();
            Command(name);
            return shown;
        }

        [Fact]
        public void StdCheckStartWithoutATokenStopsAtTheLogInCheck()
        {
            Load();
            var clicked = false;

            var shown = Dialogs("StdCheck", f =>
            {
                if (!(f is frmStandardStart) || clicked) return false;
                clicked = true;
                f.BeginInvoke(new Action(Find<Button>(f, "startButton").PerformClick));     // outside the tick: Mono's timers don't nest
                return true;
            });

            Assert.Equal("请先登录，然后再进行该操作。", shown.First());
            Assert.Equal("标准校验", shown.Last());
            Assert.Empty(service.GetResult(docId));
        }

        [Fact]
        public void CancelStopsTheProgressAndAnAnalysisEndingAfterItStartsNoCheck()
        {
            using var frm = new frmStandardStart();
            AssertCancelStopsTheCheck(frm, "startButton", "取消", "timerComplier", "ResultForAnalysisDocument", "_analystData");
        }

        [Fact]
        public void NoticeAndSearchCommandsShowTheirDialogs()
        {
            Load();

            Assert.Contains("《安全生产法》第4条", Assert.Single(Dialogs("LawCheck")));

            LorrazoGlobal.AppSettings.ServerPath = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            try
            {
                Assert.Equal("出现错误，请联系客服人员", Assert.Single(Dialogs("STDSearch")));      // no answer from the search endpoint
            }
            finally
            {
                ServerFixture.Start();
            }
        }

        private static long[] Ids(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells["Column3"].Value).OrderBy(x => x).ToArray();

        [Fact]
        public void ResultGridListsFiltersHighlightsShowsTextSortsAndCleansUp()
        {
            Load();
            using var start = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = start.Handle;
            Assert.True(Check(start, WithWrongTitle(Analyse(start))).ok);
            var rows = service.GetResult(docId).OrderBy(x => x.Code).ToList();
            var tags = new[] { "国标/绿色", "行标", "其他", "CIGRE/IEC", "未知" };
            for (var i = 0; i < tags.Length; i++)
            {
                var id = rows[i].Id;
                DataProvider.fsql.Update<StandardInfo>().Set(x => x.Tags, tags[i]).Where(x => x.Id == id).ExecuteAffrows();
            }
            var db = HostApplicationServices.WorkingDatabase;

            var frm = new FrmResult();
            frm.ShowResult();
            frm.Show();
            var grid = Find<DataGridView>(frm, "dataGridView1");
            Assert.Equal(5, grid.Rows.Count);
            AssertRecommendationShownPlain(grid);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
            Assert.Equal("核查总数：5", Find<Label>(frm, "lblTotalCount").Text);
            Assert.Equal("国家标准 1", Find<Button>(frm, "btnTags1").Text);

            // tag buttons: a left click keeps the rows of its tag, a right click adds or removes a button
            Find<Button>(frm, "btnTags1").PerformClick();
            Assert.Equal(new[] { rows[0].Id }, Ids(grid));
            Raise(Find<Button>(frm, "btnTags3"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(new[] { rows[0].Id, rows[1].Id }.OrderBy(x => x), Ids(grid));
            Raise(Find<Button>(frm, "btnTags1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(new[] { rows[1].Id }, Ids(grid));
            Find<Button>(frm, "btnTags4").PerformClick();
            Assert.Equal(new[] { rows[2].Id }, Ids(grid));
            Raise(Find<Button>(frm, "btnTags4"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(5, grid.Rows.Count);

            // selecting a row draws the red rectangle on the temporary layer and zooms to the text
            var target = grid.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["Column3"].Value == rows.Single(x => x.Code == "GB 50017-2017").Id);
            grid.ClearSelection();
            target.Selected = true;
            var lt = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead);
            var layer = lt.Cast<ObjectId>().Select(id => ((LayerTableRecord)id.GetObject(OpenMode.ForRead)).Name).Single(n => n.StartsWith("ZWCAD-TEMP_"));
            var space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            var rect = space.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Polyline>().Single(p => p.Layer == layer);
            Assert.Equal(1, rect.ColorIndex);
            Assert.Equal(305, rect.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(25, rect.GeometricExtents.MinPoint.Y, 6);
            Assert.Equal(27.5, rect.GeometricExtents.MaxPoint.Y, 6);
            var view = CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView();
            Assert.Equal(26.25, view.CenterPoint.Y, 6);
            Assert.True(view.Width > rect.GeometricExtents.MaxPoint.X - 305);

            // a row whose record a new check of the drawing removed selects nothing
            SelectARowWhoseRecordIsGone(grid, target, "Column3");

            // a search zooms to the text it finds in a block, though other texts of the block follow it
            frm.SearchTextV3("工程名称");
            Assert.Equal(41.5, CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView().CenterPoint.Y, 6);

            // double-click on the explanation shows its full text over the cell; on a column header nothing happens
            var overlay = Find<TextBox>(frm, "txbContent");
            typeof(FrmResult).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { grid, new DataGridViewCellEventArgs(4, -1) });
            Assert.False(overlay.Visible);
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(4, target.Index));
            Assert.True(overlay.Visible);
            Assert.Equal(target.Cells[4].Value.ToString(), overlay.Text);
            Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.False(overlay.Visible);

            // sorting renumbers
            grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));

            // closing erases the layer and its rectangle
            frm.Close();
            Assert.False(lt.Has(layer));
            Assert.True(rect.IsErased);
        }
    }
}
