using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Lorrazo.StandardPecker.Modules;
using Microsoft.Office.Tools;
using Newtonsoft.Json;
using Serilog;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 法规检查：找出文档中引用的法规，向服务器核对其有效状态，结果显示在法规任务窗格
    /// </summary>
    public class frmLawStart : StandardFormBase
    {
        private Label LoadingMsgLabel;
        private Button btnStart;

        public frmLawStart()
        {
            InitializeComponent();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                var token = LorrazoGlobal.GetToken();
                if (token?.Profile == null || token.Profile.ExpiresAt < DateTime.Now)
                {
                    MessageBox.Show("验证身份信息,请重新登录。");
                    StartApp(null);
                    return;
                }
                startDate = DateTime.Now.Date;
                LoadingMsgLabel.Text = "正在检查法规…";
                Cursor = Cursors.WaitCursor;
                AnalysisLaw();
                Close();
            }
            catch (Exception ex)
            {
                Log.Logger.Error("法规检查:" + ex.Message);
                MessageBox.Show("法规检查:" + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
                LoadingMsgLabel.Text = "检查当前文档中引用的法律法规是否现行有效。";
            }
        }

        /// <summary>
        /// 文档中的法规引用存为LawInfo，经服务器核对后由UpdateLawResult标记，显示在法规任务窗格
        /// </summary>
        public void AnalysisLaw()
        {
            var doc = Varaint.wdapp.ActiveDocument;
            var file = SecurityUtil.MD5(doc.FullName);
            dataService.InitFile(new DocFileInfo { Id = file, Path = doc.FullName, Name = doc.Name, CreateTime = DateTime.Now, LastCheckTime = DateTime.Now });
            var text = doc.Range(0, doc.Content.End).Text;
            foreach (Match m in Regex.Matches(text, StandardHelper.pattern_law))
            {
                // 法规名起至段末或同段下一法规名前（去掉其间的顿号、书名号等），如“中华人民共和国建筑法》主席令（第46号）（2019年修正）”
                var next = m.NextMatch();
                var content = text.Substring(m.Index, (next.Success ? next.Index : text.Length) - m.Index).Split('\r', '\n')[0].TrimEnd('、', '，', '；', '及', '和', '《', ' ');
                dataService.AddLaw(new LawInfo
                {
                    Id = IdProvider.NextLong(),
                    File = file,
                    DocId = file,
                    Content = content,
                    Name = m.Value,
                    Code = content.Replace("》", " ").GetLawCode(m.Value),
                    StartIndex = m.Index,
                    Length = m.Length,
                    Visable = true
                });
            }
            var laws = dataService.GetLawResult(file);
            if (laws.Count == 0)
            {
                throw new Exception("文档中没有找到法规引用");
            }

            var query = new StandardQueryCondition(laws.Select(x => new StandardQueryItem { Id = x.Id, Name = x.Name, Code = x.Code }).ToList()) { CheckTime = startDate };
            WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
            WebApiClient.ClientId = Varaint.ClientId;
            var res = JsonConvert.DeserializeObject<ApiResponse<IList<LawQueryResultDTO>>>(WebApiClient.PostData("api/lawcheck", query));
            if (res == null || !res.IsSuccess)
            {
                throw new Exception(res?.Message ?? "服务器没有应答");
            }
            new DataService().UpdateLawResult(laws, 0, res.Data);

            CustomTaskPane pane = Varaint.GetCustomTaskPane("法规");
            if (pane == null)
            {
                pane = Varaint.SetCustomTaskPane(Globals.ThisAddIn.CustomTaskPanes.Add(new ucLawResult(), "法规检查结果"), "法规");
            }
            Varaint.cg_法规任务窗格 = pane;
            ((ucLawResult)pane.Control).ShowResult(file);
            pane.Visible = true;
        }

        private void InitializeComponent()
        {
            LoadingMsgLabel = new Label();
            btnStart = new Button();
            SuspendLayout();
            LoadingMsgLabel.Location = new Point(23, 25);
            LoadingMsgLabel.Size = new Size(400, 40);
            LoadingMsgLabel.Text = "检查当前文档中引用的法律法规是否现行有效。";
            btnStart.BackColor = Color.DodgerBlue;
            btnStart.FlatStyle = FlatStyle.Flat;
            btnStart.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            btnStart.ForeColor = SystemColors.ButtonFace;
            btnStart.Location = new Point(110, 80);
            btnStart.Size = new Size(232, 53);
            btnStart.Text = "开始检查";
            btnStart.UseVisualStyleBackColor = false;
            btnStart.Click += btnStart_Click;
            BackColor = Color.White;
            ClientSize = new Size(450, 160);
            Controls.Add(LoadingMsgLabel);
            Controls.Add(btnStart);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "法规检查";
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// 法规检查结果（法规任务窗格）
    /// </summary>
    public class ucLawResult : UserControl
    {
        private readonly DataGridView dgvResult = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White
        };

        public ucLawResult()
        {
            dgvResult.Columns.Add("colNo", "序号");
            dgvResult.Columns.Add("colTags", "标签");
            dgvResult.Columns.Add("colContent", "原文");
            dgvResult.Columns.Add("colTuijian", "推荐");
            dgvResult.Columns.Add("colExplain", "说明");
            dgvResult.Columns[0].FillWeight = 30;
            dgvResult.Columns[1].FillWeight = 60;
            Controls.Add(dgvResult);
        }

        public void ShowResult(string file)
        {
            dgvResult.Rows.Clear();
            var i = 0;
            foreach (var law in new DataService().GetLawResult(file).OrderBy(x => x.StartIndex))
            {
                var red = (law.Tuijian + law.Tuijian_RTF).Contains(Lorrazo.StandardPecker.Color.Red);
                var row = dgvResult.Rows[dgvResult.Rows.Add(++i, law.Tags, law.Content, law.Tuijian?.Replace(Lorrazo.StandardPecker.Color.Red, ""), law.Explain)];
                if (red) row.DefaultCellStyle.ForeColor = Color.Red;
            }
        }
    }
}
