using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Gssoft.Gscad.DatabaseServices;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using StandardPecker.Tests.Server;
using StandardPeckerGstarCAD2026;
using StandardPeckerGstarCAD2026.Program;
using Xunit;
using static StandardPecker.Tests.FormsHelpers;
using CadApp = Gssoft.Gscad.ApplicationServices.Core.Application;

namespace StandardPecker.Tests.Gstar2026
{
    /// <summary>
    /// GstarCAD 2026 plug-in in the GstarCAD host stand-in: its Initialize, then behind the log-in check the analyst over
    /// the drawing below, DataCom against the server stand-in and the result grid.
    /// </summary>
    [Collection("CadHost")]
    public class Gstar2026Tests
    {
        private static readonly string Bin = Path.GetDirectoryName(typeof(Gstar2026Tests).Assembly.Location);
        /// <summary>A drawing in the stand-in's grammar (stubs/Cad/Host/DrawingFile.cs): DBText, MText, a block nested in a block.</summary>
        private const string Drawing = @"TEXT 20 255 3.5 1. 本工程防火设计执行《建筑设计防火规范》GB 50016-2014。
TEXT 20 245 3.5 2. 结构设计依据 混凝土结构设计规范 GB 50010-2010 进行。
MTEXT 20 230 3.5 3. 荷载按《建筑结构荷载规范》GB 50009-2012 取值，\P   砌体按《砌体结构设计规范》GB 50003-2011 设计。
TEXT 20 200 3.5 4. 图中尺寸以毫米计。
BLOCK 图签 300 10
  BLOCK 图签说明 5 5
    TEXT 0 10 2.5 钢结构设计依据《钢结构设计标准》GB 50017-2017
    TEXT 0 2 2.5 审核：
";
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly DataService service = new DataService();
        private readonly string docId;

        public Gstar2026Tests()
        {
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "sp-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LorrazoGlobal.AppDataPath);
            DataProvider.InitDBOrm();
            ServerFixture.Start();
            SetVaraint(nameof(Varaint.ClientId), "test-client");
            SetVaraint(nameof(Varaint.StartPreFix), WebApiClient.GetStartPreFix());
            var drawing = Path.Combine(LorrazoGlobal.AppDataPath, "drawing.txt");
            File.WriteAllText(drawing, Drawing);
            docId = SecurityUtil.MD5(CadApp.DocumentManager.Open(drawing).Name);
        }

        /// <summary>Varaint's setters are internal to the plug-in (Init fills them).</summary>
        private static void SetVaraint(string name, object value) => typeof(Varaint).GetProperty(name).SetValue(null, value);

        private static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(Private).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        private static FrmStandardStart NewStart()
        {
            var frm = new FrmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = frm.Handle;
            return frm;
        }

        private IList<StandardInfo> Analyse(FrmStandardStart frm)
        {
            bool? ok = null;
            string message = null;
            new DocumentAnalyst(frm, frm.UpdateProgress, (f, m) => { ok = f; message = m; return ""; }).AnalysisDocument();
            PumpUntil(() => ok != null);
            Assert.True(ok, message);
            return service.GetResult(docId);
        }

        private IList<StandardInfo> Check(FrmStandardStart frm, IList<StandardInfo> rows, bool expected = true)
        {
            bool? ok = null;
            string message = null;
            new DataCom(frm, rows, (f, m) => { ok = f; message = m; return ""; }).AnalysisDataByAPI();
            PumpUntil(() => ok != null);
            Assert.True(ok == expected, message);
            return service.GetResult(docId);
        }

        [Fact]
        public void InitializeSetsUpDataWebClientAndPrefixesFromTheServer()
        {
            var settings = Path.Combine(Bin, "appsettings.json");
            var shipped = File.ReadAllText(settings);
            var config = Path.Combine(LorrazoGlobal.AppDataPath, "config");
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            var url = ServerFixture.Start();
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                File.WriteAllText(settings, shipped.Replace("http://127.0.0.1:5080", url.TrimEnd('/')));
                SetVaraint(nameof(Varaint.StartPreFix), null);

                new Init().Initialize();

                Assert.Equal(Path.Combine(config, "QRDebugClient"), LorrazoGlobal.AppDataPath);
                Assert.True(File.Exists(DataProvider.DB_FilePath));
                Assert.True(File.Exists(Path.Combine(config, "QRDebugClient", "logs", "program_data.log"))
                    || Directory.GetFiles(Path.Combine(config, "QRDebugClient", "logs"), "program_data*").Any());
                Assert.Equal(url.TrimEnd('/'), WebApiClient.serverPath.TrimEnd('/'));
                Assert.Equal("mymst_cad", WebApiClient.ClientType);
                Assert.False(string.IsNullOrEmpty(Varaint.ClientId));
                PumpUntil(() => Varaint.StartPreFix != null);
                Assert.Contains("GB/T", Varaint.StartPreFix);
                Assert.Null(LorrazoGlobal.GetToken());
            }
            finally
            {
                File.WriteAllText(settings, shipped);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                ServerFixture.Start();
            }
        }

        [Fact]
        public void StartDialogChainBehindTheLogInCheckOpensTheResultGrid()
        {
            using var frm = NewStart();
            Field<Button>(frm, "startButton").Text = "取消";                 // what Start shows behind the log-in check
            var shown = new List<string>();
            Action<object> progress = state =>
            {
                frm.UpdateProgress(state);                                    // reads the analyst's { Position, Message }
                shown.Add(Field<ProgressBar>(frm, "progressBar").Value + " " + Field<Label>(frm, "lblStatus").Text);
            };
            Func<bool, string, string> afterAnalysis = (f, m) => (string)Call(frm, "ResultForAnalysisDocument", f, m);
            new DocumentAnalyst(frm, progress, afterAnalysis).AnalysisDocument();

            PumpUntil(() => shown.Count == 2 && Application.OpenForms.OfType<FrmResult>().Any());
            Assert.Equal(2, shown.Count);                                        // UpdateProgress pumps: both end at 10
            Assert.Equal("10 读取标准列表...", shown.Last());
            var result = Application.OpenForms.OfType<FrmResult>().Last();
            try
            {
                var rows = service.GetResult(docId);
                Assert.Equal(rows.Count(x => x.Visable), Field<DataGridView>(result, "tbl").Rows.Count);
                Assert.All(rows, r => Assert.False(string.IsNullOrEmpty(r.Tags)));
            }
            finally
            {
                result.Close();
            }
        }

        [Fact]
        public void CancelStopsTheProgressAndAnAnalysisEndingAfterItStartsNoCheck()
        {
            using var frm = new FrmStandardStart();
            AssertCancelStopsTheCheck(frm, "startButton", "取消", "timerComplier", "ResultForAnalysisDocument", "_analystData");
        }

        [Fact]
        public void AnalystStoresEachReferenceWithItsFourCorners()
        {
            using var frm = NewStart();
            var byCode = Analyse(frm).ToDictionary(x => x.Code);

            Assert.Equal(new[] { "GB 50003-2011", "GB 50009-2012", "GB 50010-2010", "GB 50016-2014", "GB 50017-2017" }, byCode.Keys.OrderBy(x => x));
            Assert.All(byCode.Values, x => Assert.True(x.Visable));
            var nested = byCode["GB 50017-2017"].Points.Split('|').Select(p => p.Split(',').Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(4, nested.Length);
            Assert.Equal(new[] { 305.0, 25.0 }, nested[0]);          // 图签 (300,10) + 图签说明 (5,5) + text (0,10)
            Assert.Equal(27.5, nested[2][1], 6);                      // [2]: the opposite corner, one text height up
        }

        [Fact]
        public void DataComStoresTheVerdictsAndReportsAnUnreachableServer()
        {
            using var frm = NewStart();
            var rows = Analyse(frm);
            WebApiClient.serverPath = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            try
            {
                Assert.All(Check(frm, rows, false), r => Assert.True(string.IsNullOrEmpty(r.Tags)));
            }
            finally
            {
                ServerFixture.Start();
            }

            var byCode = Check(frm, rows).ToDictionary(x => x.Code);
            Assert.StartsWith("建筑设计防火规范GB 50016-2014", byCode["GB 50016-2014"].Tuijian);   // in the server's catalogue
            Assert.StartsWith(StandardName.StandardNotFound, byCode["GB 50017-2017"].Tags);             // not in it
            Assert.All(byCode.Values, r => Assert.False(string.IsNullOrEmpty(r.Tags)));
        }

        [Fact]
        public void DataComAfterTheDialogIsClosedKeepsTheVerdicts()
        {
            var frm = NewStart();
            var rows = Analyse(frm);
            AssertCheckAfterTheDialogClosedKeepsTheVerdicts(frm, back => new DataCom(frm, rows, back).AnalysisDataByAPI(), () => service.GetResult(docId));
        }

        [Fact]
        public void ResultGridFiltersHighlightsShowsTextSortsAndCleansUp()
        {
            using var start = NewStart();
            var rows = Check(start, WithWrongTitle(Analyse(start)));
            var visible = rows.Count(x => x.Visable);
            var steel = rows.Single(x => x.Code == "GB 50017-2017");
            DataProvider.fsql.Update<StandardInfo>().Set(x => x.Tags, "钢结构/" + steel.Tags).Where(x => x.Id == steel.Id).ExecuteAffrows();
            var db = HostApplicationServices.WorkingDatabase;

            using var frm = new FrmResult();
            frm.ShowResult();
            frm.Show();
            var grid = Field<DataGridView>(frm, "tbl");
            Assert.Equal(visible, grid.Rows.Count);
            AssertRecommendationShownPlain(grid);
            Assert.Equal("未验证内容：" + rows.Count, Field<Label>(frm, "lblUnverifiedCount").Text);

            // a search zooms to the text it finds in a block, though another text of the block follows it
            frm.SearchTextV3("钢结构设计标准");
            Assert.Equal(26.25, CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView().CenterPoint.Y, 6);

            // a left click keeps the rows whose first tag is the button's; a right click on the chosen button clears it
            var btnSteel = Field<Button>(frm, "btnSteel");
            btnSteel.PerformClick();
            Assert.Equal("钢结构 1", btnSteel.Text);
            Assert.Equal(new[] { steel.Id }, grid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells["Id"].Value));
            Call(frm, "R1_MouseDown", btnSteel, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(visible, grid.Rows.Count);

            // selecting a row draws the rectangle around the text on the temporary layer and zooms to it
            var target = grid.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["Id"].Value == steel.Id);
            grid.ClearSelection();
            target.Selected = true;
            var lt = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead);
            var layer = lt.Cast<ObjectId>().Select(id => ((LayerTableRecord)id.GetObject(OpenMode.ForRead)).Name).Single(n => n.StartsWith("StandardPeckerTEmp"));
            var space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            var rect = space.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Polyline>().Single(p => p.Layer == layer);
            Assert.Equal(305, rect.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(27.5, rect.GeometricExtents.MaxPoint.Y, 6);
            Assert.Equal(26.25, CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView().CenterPoint.Y, 6);

            // a row whose record a new check of the drawing removed selects nothing
            SelectARowWhoseRecordIsGone(grid, target, "Id");

            // double-click: the full text over the cell; on the header row nothing happens
            Call(frm, "tbl_CellDoubleClick", grid, new DataGridViewCellEventArgs(4, -1));
            var overlay = Field<TextBox>(frm, "txtMod");
            Assert.False(overlay.Visible);
            Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(4, target.Index));
            Assert.True(overlay.Visible);
            Assert.Equal(target.Cells[4].Value?.ToString(), overlay.Text);

            // sorting renumbers
            grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal(Enumerable.Range(1, visible), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));

            // closing erases the layer and its rectangle
            frm.Close();
            Assert.False(lt.Has(layer));
            Assert.True(rect.IsErased);
        }
    }
}
