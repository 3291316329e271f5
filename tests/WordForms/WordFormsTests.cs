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

namespace StandardPecker.Tests.WordForms
{
    /// <summary>The forms the Word ribbon and result pane open, in the Word host stand-in against the server stand-in.</summary>
    public class WordFormsTests
    {
        private static DataGridView Grid(Control c) => All(c).OfType<DataGridView>().Single();
        private static string[] Column(Control c, int i) => Grid(c).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[i].Value?.ToString()).ToArray();
        private static Button Button(Control c, string text) => All(c).OfType<Button>().Single(b => b.Text == text);

        [Fact]
        public void LawCheckWithoutATokenStopsAtTheLogInCheck()
        {
            Ui(() =>
            {
                Open("《中华人民共和国消防法》主席令第81号");
                Messages.Clear();
                Steps.Enqueue(Tuple.Create("法规检查", "开始检查"));
                Steps.Enqueue(Tuple.Create("", "OK"));
                Steps.Enqueue(Tuple.Create("", "OK"));
                Steps.Enqueue(Tuple.Create("法规检查", "close"));
                Assert.True(WordHost.Program.Click("法规检查"));
                Assert.Equal("验证身份信息,请重新登录。", Messages.First());
                Assert.Empty(new DataService().GetLawResult(SecurityUtil.MD5(App.ActiveDocument.FullName)));
            });
        }

        [Fact]
        public void LawCheckMarksCurrentAmendedAndRepealedLawsAndShowsThem()
        {
            Ui(() =>
            {
                Open("一、设计依据",
                    "1. 《中华人民共和国消防法》主席令第81号",
                    "2. 《中华人民共和国建筑法》主席令第46号",
                    "3. 《建设工程质量管理条例》国务院令第279号",
                    "4. 《城市房屋拆迁管理条例》国务院令（第305号）（2001年）",
                    "5. 《某某管理条例》");
                new frmLawStart().AnalysisLaw();

                var laws = new DataService().GetLawResult(SecurityUtil.MD5(App.ActiveDocument.FullName)).ToDictionary(x => x.Name);
                Assert.Equal(5, laws.Count);
                Assert.Equal(StandardName.Law_Law, laws["中华人民共和国消防法"].Tags);
                Assert.Equal(StandardName.Law_Wrong, laws["中华人民共和国建筑法"].Tags);
                Assert.Contains("已转版到主席令第29号", laws["中华人民共和国建筑法"].Explain);
                Assert.Equal(StandardName.Law_Wrong, laws["建设工程质量管理条例"].Tags);
                Assert.Equal("国务院令（第305号）", laws["城市房屋拆迁管理条例"].Code);
                Assert.Equal(StandardName.Law_Obsolete, laws["城市房屋拆迁管理条例"].Tags);
                Assert.Contains("被国务院令第590号所代替", laws["城市房屋拆迁管理条例"].Explain);
                Assert.Equal(StandardName.Law_NotFound, laws["某某管理条例"].Tags);

                var pane = Varaint.cg_法规任务窗格;
                Assert.True(pane.Visible);
                Assert.Equal(new[] { "现行有效", "已转版", "已转版", "已废止", "未查到" }, Column(pane.Control, 1));
                Assert.Equal(System.Drawing.Color.Red, Grid(pane.Control).Rows[3].DefaultCellStyle.ForeColor);

                // a new law pane for this window takes the old one's place and hides it
                var panes = Get<Microsoft.Office.Tools.CustomTaskPaneCollection>(AddIn, "CustomTaskPanes");
                var fresh = Varaint.SetCustomTaskPane(panes.Add(new ucLawResult(), "法规检查结果"), "法规");
                Assert.False(pane.Visible);
                Assert.Same(fresh, Varaint.GetCustomTaskPane("法规"));
            });
        }

        [Fact]
        public void LawCheckOfOneParagraphGivesEachLawItsVerdictOnALineOfItsOwn()
        {
            Ui(() =>
            {
                string[] Verdicts(params string[] lines)
                {
                    Open(lines);
                    new frmLawStart().AnalysisLaw();
                    return new DataService().GetLawResult(SecurityUtil.MD5(App.ActiveDocument.FullName)).OrderBy(x => x.Name).Select(x => x.Name + " " + x.Tags).ToArray();
                }
                var laws = new[] { "《中华人民共和国消防法》", "《中华人民共和国建筑法》主席令第46号", "《城市房屋拆迁管理条例》国务院令第305号", "《建设工程质量管理条例》国务院令第714号" };
                Assert.Equal(Verdicts(laws), Verdicts("依据" + string.Join("、", laws) + "。"));
            });
        }

        [Fact]
        public void LawSearchListsTheMatchingLaws()
        {
            Ui(() =>
            {
                Assert.True(WordHost.Program.Click("法规查询"));
                WordHost.Program.Click("法规查询");
                var form = Application.OpenForms.OfType<FrmLawSearch>().Single();
                Assert.True(FrmLawSearch.IsOpen);
                All(form).OfType<TextBox>().Single().Text = "建筑法";
                Button(form, "查询").PerformClick();
                Assert.Equal(new[] { "中华人民共和国建筑法" }, Column(form, 1).Distinct());
                Assert.Equal(new[] { "主席令第29号", "主席令第46号", "主席令第91号" }, Column(form, 2));
                Assert.Equal(new[] { "现行有效", "已被修改", "已被修改" }, Column(form, 5));
                form.Close();
                Assert.False(FrmLawSearch.IsOpen);
            });
        }

        [Fact]
        public void FeedbackReachesTheServer()
        {
            Ui(() =>
            {
                var text = "法规检查很好用 " + Guid.NewGuid();
                var form = new FrmSuggest();
                form.Show();
                All(form).OfType<TextBox>().First().Text = text;
                Messages.Clear();
                Button(form, "提交").PerformClick();
                Assert.Equal("提交成功", Messages.Single());
                Assert.True(form.IsDisposed);
                var feedback = Path.Combine(Path.GetDirectoryName(typeof(StandardPeckerServer.Server).Assembly.Location), "feedback.txt");
                Assert.Contains(text, File.ReadAllText(feedback));
            });
        }

        [Fact]
        public void MiniProgramShowsTheQrCode()
        {
            Ui(() =>
            {
                Steps.Enqueue(Tuple.Create("小程序", "close"));
                Assert.True(WordHost.Program.Click("小程序"));
                Assert.Empty(Steps);
            });
        }

        [Fact]
        public void NameSearchFromTheResultPaneListsStandardsOfThatName()
        {
            Ui(() =>
            {
                Open();
                new DataService().AddStd(new StandardInfo
                {
                    Id = IdProvider.NextLong(), File = SecurityUtil.MD5(App.ActiveDocument.FullName), Content = "建筑设计防火规范", Name = "建筑设计防火规范",
                    Code = "", Tags = "未找到", Tuijian = "year", Explain = "请核对标准名称", Visable = true
                });
                var pane = new ucStdResult();
                pane.ShowResult();
                Call(pane, "dgvResult_CellDoubleClick_1", Grid(pane), new DataGridViewCellEventArgs(3, 0));
                var form = Application.OpenForms.OfType<FrmNameSearch>().Single();
                Assert.Equal(new[] { "GB 50016-2014", "GB 50045-95" }, Column(form, 1));
                form.Close();
            });
        }
    }
}
