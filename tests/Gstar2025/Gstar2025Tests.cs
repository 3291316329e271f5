using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gssoft.Gscad.DatabaseServices;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using StandardPecker.Tests.Server;
using StandardPeckerGstarCAD2025.Program;
using Xunit;
using static StandardPecker.Tests.FormsHelpers;
using CadApp = Gssoft.Gscad.ApplicationServices.Core.Application;

namespace StandardPecker.Tests.Gstar2025
{
    /// <summary>
    /// GstarCAD 2025 plug-in behind the log-in check: the analyst over the sample drawing (stubs/Cad/sample.txt),
    /// DataCom against the server stand-in, and the result grid, all in the GstarCAD host stand-in.
    /// </summary>
    [Collection("CadHost")]
    public class Gstar2025Tests
    {
        private static readonly string Sample = Path.Combine(Path.GetDirectoryName(typeof(Gstar2025Tests).Assembly.Location), "sample.txt");
        private readonly DataService service = new DataService();
        private string docId;

        public Gstar2025Tests()
        {
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "sp-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LorrazoGlobal.AppDataPath);
            DataProvider.InitDBOrm();
            ServerFixture.Start();
            Varaint.ClientId = "test-client";
            Varaint.StartPreFix = WebApiClient.GetStartPreFix();
            docId = SecurityUtil.MD5(CadApp.DocumentManager.Open(Sample).Name);
        }

        private IList<StandardInfo> Analyse(frmStandardStart frm)
        {
            bool? ok = null;
            string message = null;
            var analyst = new DocumentAnalyst(frm, _ => { }, (f, m) => { ok = f; message = m; return ""; });
            analyst.AnalysisDocument();
            PumpUntil(() => ok != null);
            Assert.True(ok, message);
            return service.GetResult(docId);
        }

        private IList<StandardInfo> Check(frmStandardStart frm, IList<StandardInfo> rows)
        {
            bool? ok = null;
            string message = null;
            new DataCom(frm, rows, (f, m) => { ok = f; message = m; return ""; }).AnalysisDataByAPI();
            PumpUntil(() => ok != null);
            Assert.True(ok, message);
            return service.GetResult(docId);
        }

        [Fact]
        public void AnalystScansTextMTextAndNestedBlockWithCorners()
        {
            using var frm = new frmStandardStart();
            _ = frm.Handle;

            var rows = Analyse(frm);

            var byCode = rows.ToDictionary(x => x.Code);
            Assert.Contains("GB 50016-2014", byCode.Keys);            // DBText
            Assert.Contains("GB 50010-2010", byCode.Keys);            // DBText without 《》
            Assert.Contains("GB 50009-2012", byCode.Keys);            // MText
            Assert.Contains("GB 50003-2011", byCode.Keys);            // MText, second paragraph
            Assert.Contains("GB 50017-2017", byCode.Keys);            // DBText in a block nested in a block
            var nested = byCode["GB 50017-2017"].Points.Split('|').Select(p => p.Split(',').Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(4, nested.Length);
            Assert.Equal(new[] { 305.0, 25.0 }, nested[0]);          // block 图签 at (300,10) + 图签说明 at (5,5) + text at (0,10)
            Assert.Equal(25.0 + 2.5, nested[2][1], 6);                // [2] is the opposite corner, one text height up
            Assert.True(nested[2][0] > nested[0][0]);
        }

        [Fact]
        public void DataComStoresTheServerVerdicts()
        {
            using var frm = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = frm.Handle;
            var rows = Check(frm, Analyse(frm));

            var byCode = rows.ToDictionary(x => x.Code);
            foreach (var code in new[] { "GB 50016-2014", "GB 50010-2010", "GB 50009-2012" })   // in the server's catalogue
            {
                Assert.DoesNotContain(StandardName.StandardNotFound, byCode[code].Tags);
                Assert.Contains(code, byCode[code].Tuijian);
            }
            Assert.StartsWith(StandardName.StandardNotFound, byCode["GB 50017-2017"].Tags);             // not in it
            Assert.All(rows, r => Assert.False(string.IsNullOrEmpty(r.Tags)));
        }

        [Fact]
        public void DataComReportsAnUnreachableServer()
        {
            using var frm = new frmStandardStart();
            _ = frm.Handle;
            var rows = Analyse(frm);
            WebApiClient.serverPath = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            bool? ok = null;
            try
            {
                new DataCom(frm, rows, (f, m) => { ok = f; return ""; }).AnalysisDataByAPI();
                PumpUntil(() => ok != null);
            }
            finally
            {
                ServerFixture.Start();
            }
            Assert.False(ok);
            Assert.All(service.GetResult(docId), r => Assert.True(string.IsNullOrEmpty(r.Tags)));
        }

        [Fact]
        public void DataComAfterTheDialogIsClosedKeepsTheVerdicts()
        {
            var frm = new frmStandardStart();
            _ = frm.Handle;
            var rows = Analyse(frm);
            AssertCheckAfterTheDialogClosedKeepsTheVerdicts(frm, back => new DataCom(frm, rows, back).AnalysisDataByAPI(), () => service.GetResult(docId));
        }

        [Fact]
        public void InitializeSetsUpPathsDatabaseSettingsAndWebClient()
        {
            Varaint.StartPreFix = null;
            new StandardPeckerGstarCAD2025.Init().Initialize();

            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrinoVo"), LorrazoGlobal.AppDataPath);
            Assert.True(File.Exists(DataProvider.DB_FilePath));
            Assert.Equal(LorrazoGlobal.AppSettings.ServerPath, WebApiClient.serverPath);
            Assert.Equal("GstarCAD", WebApiClient.ClientType);
            Assert.False(string.IsNullOrEmpty(Varaint.ClientId));
            PumpUntil(() => Varaint.StartPreFix != null);   // Init's background fetch ends before the next test sets the prefixes
            ServerFixture.Start();
        }

        [Fact]
        public void StartWithoutLoginStopsAtTheLoginCheck()
        {
            Assert.Null(LorrazoGlobal.GetToken());
            using var frm = new frmStandardStart();
            frm.Show();
            var boxes = 0;
            using var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList()) { boxes++; box.Close(); }
            };
            closer.Start();

            Find<Button>(frm, "startButton").PerformClick();

            Assert.True(boxes >= 1);                                   // "请先登录，然后再进行该操作。" (then the launcher)
            Assert.Equal("开始", Find<Button>(frm, "startButton").Text);
            Assert.Empty(service.GetResult(docId));
        }

        [Fact]
        public void CancelStopsTheProgressAndAnAnalysisEndingAfterItStartsNoCheck()
        {
            using var frm = new frmStandardStart();
            AssertCancelStopsTheCheck(frm, "startButton", "取消", "timerComplier", "ResultForAnalysisDocument", "_analystData");
        }

        [Fact]
        public void ResultGridListsFiltersHighlightsAndCleansUp()
        {
            using var start = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = start.Handle;
            var rows = Check(start, WithWrongTitle(Analyse(start)));
            var visible = rows.Count(x => x.Visable);
            var db = HostApplicationServices.WorkingDatabase;

            var frm = new FrmResult();
            frm.ShowResult();
            frm.Show();
            var grid = Find<DataGridView>(frm, "dataGridView");
            Assert.Equal(visible, grid.Rows.Count);
            AssertRecommendationShownPlain(grid);
            Assert.Equal(Enumerable.Range(1, visible), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
            Assert.Equal("共" + rows.Count, Find<Label>(frm, "lblNum").Text);

            // tag buttons: a left click keeps the rows whose first tag is one of the button's tags, a right click toggles
            var button1 = Find<Button>(frm, "button1");
            var first = rows.First(x => x.Visable);
            DataProvider.fsql.Update<StandardInfo>().Set(x => x.Tags, "13/" + first.Tags).Where(x => x.Id == first.Id).ExecuteAffrows();
            button1.PerformClick();
            Assert.Equal(new[] { first.Id }, grid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells[5].Value));
            Assert.Equal("01 标识类编码 1", button1.Text);
            Raise(button1, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(visible, grid.Rows.Count);

            // selecting a row draws the rectangle on the temporary layer and zooms to the text
            var target = grid.Rows.Cast<DataGridViewRow>().First(r => service.Get((long)r.Cells[5].Value).Code == "GB 50017-2017");
            grid.ClearSelection();
            target.Selected = true;
            var lt = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead);
            var layer = lt.Cast<ObjectId>().Select(id => ((LayerTableRecord)id.GetObject(OpenMode.ForRead)).Name).Single(n => n.StartsWith("GSTARCIM_检查结果标注层"));
            var space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            var rect = space.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Polyline>().Single(p => p.Layer == layer);
            Assert.Equal(305, rect.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(25, rect.GeometricExtents.MinPoint.Y, 6);
            var view = CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView();
            Assert.Equal(26.25, view.CenterPoint.Y, 6);
            Assert.True(view.Width > rect.GeometricExtents.MaxPoint.X - 305);

            // a row whose record a new check of the drawing removed selects nothing
            SelectARowWhoseRecordIsGone(grid, target, "dataGridViewTextBoxColumn2");

            // a search zooms to the text it finds in a block, though other texts of the block follow it
            frm.SearchTextV3("工程名称");
            Assert.Equal(41.5, CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView().CenterPoint.Y, 6);

            // double-click on the explanation shows its full text over the cell
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(4, target.Index));
            var overlay = Find<TextBox>(frm, "txtIUnderline");
            Assert.True(overlay.Visible);
            Assert.Equal(target.Cells[4].Value?.ToString() ?? "", overlay.Text);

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
