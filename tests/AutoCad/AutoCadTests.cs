using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Microsoft.Win32;
using StandardPecker.Tests.Server;
using StandardPeckerCADAddIn;
using StandardPeckerCADAddIn.Program;
using Xunit;
using static StandardPecker.Tests.FormsHelpers;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Varaint = StandardPeckerCADAddIn.Program.Varaint;

namespace StandardPecker.Tests.AutoCad
{
    /// <summary>
    /// AutoCAD plug-in (004) in the AutoCAD host stand-in: the load (menu, ribbon, database, settings) and, behind the
    /// log-in check, the analyst over the sample drawing (stubs/Cad/sample.txt), DataCom against the server stand-in
    /// and the result grid.
    /// </summary>
    [Collection("CadHost")]
    public class AutoCadTests
    {
        private static readonly string Sample = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "Cad", "sample.txt"));
        private readonly DataService service = new DataService();
        private readonly string docId;

        public AutoCadTests()
        {
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "sp-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LorrazoGlobal.AppDataPath);
            Init.CreateDataBase();
            DataProvider.InitDBOrm();
            ServerFixture.Start();
            // what Init's background task fetches from the server (the setter is the plug-in's own)
            typeof(Varaint).GetProperty("StartPreFix").GetSetMethod(true).Invoke(null, new object[] { WebApiClient.GetStartPreFix() });
            docId = SecurityUtil.MD5(CadApp.DocumentManager.Open(Sample).Name);
        }

        private IList<StandardInfo> Analyse(frmStandardStart frm)
        {
            bool? ok = null;
            string message = null;
            new DocumentAnalyst(frm, frm.UpdateProgress, (f, m) => { ok = f; message = m; return ""; }).AnalysisDocument();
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
        public void LoadAddsTheMenuTheRibbonOnceItExistsTheDatabaseAndTheSettings()
        {
            var installDir = Directory.CreateDirectory(Path.Combine(LorrazoGlobal.AppDataPath, "desktop")).FullName;
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\StandardPecker"))
            {
                key.SetValue("CurrentPath", installDir);   // the desktop client's install folder (no token)
            }
            var ribbon = ComponentManager.Ribbon;
            ComponentManager.Ribbon = null;                  // AutoCAD builds its ribbon after loading plug-ins
            RibbonEx.isAdded = false;
            var setPrefixes = typeof(Varaint).GetProperty("StartPreFix").GetSetMethod(true);
            setPrefixes.Invoke(null, new object[] { null });
            try
            {
                new Init().Initialize();

                Assert.Equal(installDir, LorrazoGlobal.AppCurrentPath);
                Assert.True(File.Exists(DataProvider.DB_FilePath));
                Assert.Equal("CAD", WebApiClient.ClientType);
                Assert.False(string.IsNullOrEmpty(Varaint.ClientId));

                var menu = AcadApp.PartialMenus.Single(m => m.MenuGroup.Name == "StandardPecker");
                var pop = menu.MenuGroup.PopMenus.Single(p => p.Name == "标准啄木鸟");
                var macros = menu.MenuGroup.MacroGroups.SelectMany(g => g.MenuMacros).ToDictionary(m => m.ElementID, m => m.macro.Command);
                Assert.Equal(new[] { "^C^CSTDCHECK ", "^C^CLAWCHECK ", "^C^CWEBSITECHECK " }, pop.PopMenuItems.Select(i => macros[i.MacroID]));

                // no ribbon yet: the tab comes with the system variable change that follows the ribbon's creation
                Assert.False(RibbonEx.isAdded);
                ComponentManager.Ribbon = new RibbonControl();
                CadApp.SetSystemVariable("PSTYLEPOLICY", 1);
                Assert.True(RibbonEx.isAdded);
                var tab = ComponentManager.Ribbon.FindTab("StandardPecker");
                var buttons = tab.Panels.Single().Source.Items.Cast<RibbonButton>().ToList();
                Assert.Equal(new[] { "STDCHECK ", "LAWCHECK ", "WEBSITECHECK " }, buttons.Select(b => (string)b.CommandParameter));
                Assert.All(buttons, b => Assert.NotNull(b.CommandHandler));
                CadApp.SetSystemVariable("PSTYLEPOLICY", 0);
                Assert.Single(ComponentManager.Ribbon.Tabs);
                PumpUntil(() => Varaint.StartPreFix != null);   // Init's background fetch ends before the next test sets the prefixes
            }
            finally
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\StandardPecker", true))
                {
                    key?.DeleteValue("CurrentPath", false);
                }
                ComponentManager.Ribbon = ribbon;
                ServerFixture.Start();
            }
        }

        [Fact]
        public void AnalystScansTextMTextAndNestedBlocksIntoRowsWithCorners()
        {
            using var frm = new frmStandardStart();
            _ = frm.Handle;

            var rows = Analyse(frm);

            Assert.Equal("分析文件成功", Find<Label>(frm, "labelProgress").Text);
            Assert.Equal(10, Find<ProgressBar>(frm, "progress").Value);
            var byCode = rows.ToDictionary(x => x.Code);
            Assert.Contains("GB 50016-2014", byCode.Keys);            // DBText
            Assert.Contains("GB 50009-2012", byCode.Keys);            // MText
            Assert.Contains("GB 50003-2011", byCode.Keys);            // MText, second paragraph
            Assert.Contains("GB 50017-2017", byCode.Keys);            // DBText in a block nested in a block
            Assert.All(rows, r => Assert.True(r.Visable));
            var nested = byCode["GB 50017-2017"].Points.Split('|').Select(p => p.Split(',').Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(4, nested.Length);
            Assert.Equal(new[] { 305.0, 25.0 }, nested[0]);           // block 图签 at (300,10) + 图签说明 at (5,5) + text at (0,10)
            Assert.Equal(27.5, nested[2][1], 6);                      // [2] is the opposite corner, one text height up
            Assert.True(nested[2][0] > nested[0][0]);
        }

        [Fact]
        public void DataComPostsToTheServerAndStoresTheVerdicts()
        {
            using var frm = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = frm.Handle;
            var rows = Check(frm, Analyse(frm));

            var byCode = rows.ToDictionary(x => x.Code);
            Assert.Equal(StandardName.SituGood, byCode["GB 50009-2012"].Tags.Split('/')[0]);     // in the catalogue, current
            Assert.StartsWith("建筑设计防火规范GB 50016-2014", byCode["GB 50016-2014"].Tuijian);
            Assert.EndsWith("现行", byCode["GB 50016-2014"].Tuijian);
            Assert.Equal(StandardName.StandardNotFound + "-没有找到标准", byCode["GB 50017-2017"].Tags);  // not in the catalogue
            Assert.All(rows, r => Assert.False(string.IsNullOrEmpty(r.Tags)));
        }

        [Fact]
        public void DataComReportsAnUnreachableServerAndStoresNothing()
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
        public void StopEndsTheProgressAndAnAnalysisEndingAfterItStartsNoCheck()
        {
            using var frm = new frmStandardStart();
            AssertCancelStopsTheCheck(frm, "btnStartAddin", "停止扫描器", "timer", "Analysising", "thread");
        }

        [Fact]
        public void ResultGridListsFiltersHighlightsAndCleansUp()
        {
            using var start = new frmStandardStart { startDate = new DateTime(2026, 1, 1) };
            _ = start.Handle;
            var rows = Check(start, WithWrongTitle(Analyse(start)));
            var db = HostApplicationServices.WorkingDatabase;

            var frm = new FrmResult();
            frm.ShowResult();
            frm.Show();
            var grid = Find<DataGridView>(frm, "dataGridView1");
            Assert.Equal(rows.Count, grid.Rows.Count);
            AssertRecommendationShownPlain(grid);
            Assert.Equal(Enumerable.Range(1, rows.Count), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
            Assert.Equal("核查总数：" + rows.Count, Find<Label>(frm, "lblTotalCount").Text);

            // tag buttons: a click keeps the rows whose first tag is the button's, a right click toggles it off
            var gb = Find<Button>(frm, "btnTags1");
            var first = rows.First();
            DataProvider.fsql.Update<StandardInfo>().Set(x => x.Tags, "国标/" + first.Tags).Where(x => x.Id == first.Id).ExecuteAffrows();
            gb.PerformClick();
            Assert.Equal(new[] { first.Id }, grid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells[5].Value));
            Assert.Equal("国家标准 1", gb.Text);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(gb, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal(rows.Count, grid.Rows.Count);

            // selecting a row draws the rectangle on the temporary layer and zooms to the text
            var target = grid.Rows.Cast<DataGridViewRow>().First(r => service.Get((long)r.Cells[5].Value).Code == "GB 50017-2017");
            grid.ClearSelection();
            target.Selected = true;
            var lt = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead);
            var layer = lt.Cast<ObjectId>().Select(id => ((LayerTableRecord)id.GetObject(OpenMode.ForRead)).Name).Single(n => n.StartsWith("ACAD-TEMP_"));
            var space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            var rect = space.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Polyline>().Single(p => p.Layer == layer);
            Assert.Equal(305, rect.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(27.5, rect.GeometricExtents.MaxPoint.Y, 6);
            var view = CadApp.DocumentManager.MdiActiveDocument.Editor.GetCurrentView();
            Assert.Equal(26.25, view.CenterPoint.Y, 6);
            Assert.True(view.Width > rect.GeometricExtents.MaxPoint.X - 305);

            // a row whose record a new check of the drawing removed selects nothing
            SelectARowWhoseRecordIsGone(grid, target, "Column3");

            // double-click on the explanation shows its full text over the cell (on a column header nothing); a click hides it
            var overlay = Find<TextBox>(frm, "txbContent");
            typeof(FrmResult).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { grid, new DataGridViewCellEventArgs(4, -1) });
            Assert.False(overlay.Visible);
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, target.Index) });
            Assert.True(overlay.Visible);
            Assert.Equal(target.Cells[4].Value?.ToString() ?? "", overlay.Text);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Assert.False(overlay.Visible);

            // sorting renumbers
            grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal(Enumerable.Range(1, rows.Count), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));

            // closing erases the layer and its rectangle
            frm.Close();
            Assert.False(lt.Has(layer));
            Assert.True(rect.IsErased);
        }
    }
}
