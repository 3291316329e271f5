using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using StandardPeckerWordAddIn;
using Xunit;
using static StandardPecker.Tests.Word.WordFixture;

namespace StandardPecker.Tests.Word
{
    /// <summary>The Word add-in started in the Word host stand-in (stubs/Word), checking against the server stand-in.</summary>
    public class WordAddInTests
    {
        private static IDataService Store => new DataService();
        private static string DocId => SecurityUtil.MD5(App.ActiveDocument.FullName);
        private static DataGridView Grid(ucStdResult pane) => All(pane).OfType<DataGridView>().Single();
        private static string[] Column(ucStdResult pane, int i) => Grid(pane).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[i].Value?.ToString()).ToArray();
        private static Button Button(Control c, string text) => All(c).OfType<Button>().First(b => b.Text.StartsWith(text));

        [Fact]
        public void StartupSetsUpTheAddInAndShutdownClearsTheStore()
        {
            Ui(() =>
            {
                Assert.EndsWith("StandardPecker.Word", LorrazoGlobal.AppDataPath);
                Assert.True(File.Exists(DataProvider.DB_FilePath));
                Assert.True(File.Exists(Path.Combine(LorrazoGlobal.AppCurrentPath, "com", "tar", "t_o")));
                Assert.Equal("MSWord", WebApiClient.ClientType);
                Assert.Contains("GB", Varaint.StartPreFix);
                Assert.Equal(new[] { "Q/", "QB" }, Varaint.EnterpriseSettings.PreFixedData);   // the server has enterprise settings for this user

                var ribbon = WordHost.Program.Ribbon<StandardRibbon>();
                Set(nameof(Varaint.IsCanUpdate), UpdateHelper.CheckUpdate(out _));
                ribbon.ResetBtnUpdate();
                var labels = WordHost.Program.Labels().ToList();
                Assert.Contains("企业标准", labels);   // shown by Startup's ResetBtns
                Assert.Contains("查询文档", labels);   // server.ini: def=true
                Assert.Equal(Varaint.IsCanUpdate, labels.Contains("新版本"));

                Store.AddStd(new StandardInfo { Id = IdProvider.NextLong(), File = "f", Code = "GB 50016-2014" });
                WordHost.Program.Stop(AddIn);
                Assert.Empty(Store.GetResult("f"));
            });
        }

        [Fact]
        public void StartWithoutATokenStopsAtTheLogInCheck()
        {
            Ui(() =>
            {
                Open();
                foreach (var label in new[] { "开始检查", "企业标准" })
                {
                    Messages.Clear();
                    Steps.Enqueue(Tuple.Create("标准检查", "开始扫描"));
                    Steps.Enqueue(Tuple.Create("", "OK"));
                    Steps.Enqueue(Tuple.Create("", "OK"));
                    Steps.Enqueue(Tuple.Create("标准检查", "close"));
                    Assert.True(WordHost.Program.Click(label));
                    Assert.Equal("验证身份信息,请重新登录。", Messages.First());
                    Assert.Equal(2, Messages.Count);                 // then the launcher: no desktop client here
                    Assert.Empty(Store.GetResult(DocId));
                }
            });
        }

        [Fact]
        public void CheckFindsTheReferencesGetsVerdictsAndListsThem()
        {
            Ui(() =>
            {
                Open();
                var pane = Scan(new FormStart());
                var rows = Store.GetResult(DocId);
                Assert.Equal(new[] { "GB 50016-2014", "GB 50010-2010", "GB 50009-2012", "GB 50010-2002", "JGJ 16-2008", "GB 50045-95", "GB 50011-2001", "GB 50016-2014", "GB 50007-2011" },
                    rows.Select(x => x.Code).ToArray());
                Assert.Equal("建筑设计防火规范", rows[0].Name);
                Assert.StartsWith("标准检查/使用现行标准年号", rows[0].Tags);
                Assert.StartsWith("红色", rows.Single(x => x.Code == "GB 50010-2002").Tags);
                Assert.Contains("被GB 50010-2010代替", rows.Single(x => x.Code == "GB 50010-2002").Explain);
                Assert.True(Varaint.GetCustomTaskPane("").Visible);
                Assert.Equal(rows.Select(x => x.Content), Column(pane, 2));
                Assert.Equal("总计9", All(pane).OfType<Label>().First(l => l.Text.StartsWith("总计")).Text);
            });
        }

        [Fact]
        public void CheckOfTheSelectionOnly()
        {
            Ui(() =>
            {
                var doc = Open();
                var at = doc.Content.Text.IndexOf("《民用建筑电气设计规范》");
                doc.Range(at, at + 30).Select();
                var pane = Scan(new FormStart { isArea = true });
                Assert.Equal("JGJ 16-2008", Store.GetResult(DocId).Single().Code);
                Assert.Single(Column(pane, 0));
            });
        }

        [Fact]
        public void EnterpriseCheckKeepsTheEnterpriseCodeWithItsVerdict()
        {
            Ui(() =>
            {
                Open("本工程执行下列标准：", "1. 《企业给水排水设计规定》Q/XYZ 456-2021", "2. 《建筑设计防火规范》GB 50016-2014", "3. 《混凝土结构设计规范》GB 50010-2002");
                var pane = Scan(new FrmPrivateStart());     // the enterprise patterns find the enterprise code only
                var row = Store.GetResult(DocId).Single();
                Assert.Equal("Q/XYZ 456-2021", row.Code);
                Assert.StartsWith("标准检查/使用现行标准年号", row.Tags);
                Assert.Equal(new[] { row.Content }, Column(pane, 2));
            });
        }

        [Fact]
        public void PaneFiltersSelectsShowsAndReplaces()
        {
            Ui(() =>
            {
                var doc = Open();
                var pane = Scan(new FormStart());
                var all = Column(pane, 1);
                string First(string tags) => tags.Split('/').First(x => x != "标准检查");
                Button(pane, "红色").PerformClick();
                Assert.Equal(all.Where(t => First(t) == "红色"), Column(pane, 1));
                Call(pane, "RightClickHandel", Button(pane, "橙色"));
                Assert.Equal(all.Where(t => First(t) == "红色" || First(t) == "橙色"), Column(pane, 1));
                Button(pane, "粉色").PerformClick();          // the "unverified" bucket: 未明确 (no code found by the server) ...
                Assert.Equal(all.Where(t => t == "未明确" || t == "术语一致性" || t == "标准重复声明"), Column(pane, 1));
                Call(pane, "RightClickHandel", Button(pane, "粉色"));
                Assert.Equal(all.Length, Column(pane, 1).Length);

                var grid = Grid(pane);
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[2].Value.ToString().Contains("GB 50010-2002"));
                grid.CurrentCell = row.Cells[0];
                Assert.Equal(row.Cells[2].Value, App.Selection.Range.Text);
                Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(4, row.Index));
                Assert.Equal(row.Cells[4].Value, All(pane).OfType<TextBox>().Single().Text);

                Steps.Enqueue(Tuple.Create("", "Yes"));
                Button(pane, "一键替换").PerformClick();
                Assert.Contains("\r9. 《建筑设计防火规范》GB 50016-2014\r", doc.Content.Text);   // the title as the catalogue has it
                Assert.Contains("\r4. 《混凝土结构设计规范》GB 50010-2002\r", doc.Content.Text);
            });
        }

        [Fact]
        public void OperateReplacesTheSelectedFindingAndCloseHidesThePane()
        {
            Ui(() =>
            {
                var doc = Open();
                var pane = Scan(new FormStart());
                var grid = Grid(pane);
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString().Contains("建筑防火设计规范"));
                grid.CurrentCell = row.Cells[0];                      // selects the finding in the document
                Call(pane, "StandardResult_OperaEt", pane, EventArgs.Empty);
                Assert.Contains("\r9. 《建筑设计防火规范》GB 50016-2014\r", doc.Content.Text);
                Call(pane, "btnClose_Click", pane, EventArgs.Empty);
                Assert.False(Varaint.GetCustomTaskPane("").Visible);
            });
        }

        [Fact]
        public void MarkAndCleanRewriteTheSelectedParagraphs()
        {
            Ui(() =>
            {
                var doc = Open("设计说明", "建筑设计防火规范", "本工程 地基基础　按规范 执行");
                doc.Range(5, 6).Select();
                Assert.True(WordHost.Program.Click("标记"));
                Assert.Equal("设计说明\r<-建筑设计防火规范->\r本工程 地基基础　按规范 执行\r", doc.Content.Text);
                doc.Range(doc.Content.Text.IndexOf("本工程"), doc.Content.End).Select();
                Assert.True(WordHost.Program.Click("清理"));
                Assert.EndsWith("\r本工程地基基础按规范执行\r", doc.Content.Text);
            });
        }

        [Fact]
        public void ReportFillsTheTemplate()
        {
            Ui(() =>
            {
                Open();
                Scan(new FormStart());
                var file = Path.Combine(Path.GetTempPath(), "sp-report-" + Guid.NewGuid().ToString("N") + ".docx");
                Steps.Enqueue(Tuple.Create("", "OK"));
                Steps.Enqueue(Tuple.Create("file", file));
                Assert.True(WordHost.Program.Click("自检报告"));
                var report = File.ReadAllText(file);
                Assert.DoesNotContain("#", report);
                Assert.Contains("红色：" + Varaint.ErrCount["红色"], report);
                Assert.Contains(DateTime.Now.ToString("yyyy-MM-dd"), report);
            });
        }

        [Fact]
        public void QueryButtonsAskTheServerForALogInCode()
        {
            Ui(() =>
            {
                Messages.Clear();
                Assert.True(WordHost.Program.Click("标准查询"));
                // with the server's log-in code the page opens by Process.Start of the URL: no browser on this machine
                Assert.Equal("登录网站异常，请稍后重试", Messages.Single());
                Assert.True(WordHost.Program.Click("查询文档"));
                Assert.Equal("查询文档异常，请稍后重试", Messages.Last());
            });
        }
    }
}
