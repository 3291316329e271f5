using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices.DTO;
using Newtonsoft.Json;
using Serilog;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 法规查询：按关键词在服务器查询法律法规
    /// </summary>
    public class FrmLawSearch : Form
    {
        public static bool IsOpen;

        private TextBox txtKeyword;
        private Button btnSearch;
        private Label lblInfo;
        private DataGridView dgvResult;

        public FrmLawSearch()
        {
            InitializeComponent();
            Load += (s, e) => IsOpen = true;
            FormClosed += (s, e) => IsOpen = false;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                Search(txtKeyword.Text.Trim());
            }
            catch (Exception ex)
            {
                Log.Logger.Error("法规查询:" + ex.Message);
                MessageBox.Show("法规查询:" + ex.Message);
            }
        }

        /// <summary>
        /// 查询并列出名称或文号含关键词的法规
        /// </summary>
        public void Search(string keyword)
        {
            var json = WebApiClient.Get("/api/law/search", new Dictionary<string, string> { ["keyword"] = Uri.EscapeDataString(keyword) });
            var res = JsonConvert.DeserializeObject<ApiResponse<IList<LawSearchResultDTO>>>(json);
            if (res == null || !res.IsSuccess)
            {
                throw new Exception(res?.Message ?? "无法连接服务器");
            }
            dgvResult.Rows.Clear();
            var i = 0;
            foreach (var law in res.Data)
            {
                dgvResult.Rows.Add(++i, law.Title, law.Code, law.IssueDate?.ToString("yyyy-MM-dd"), law.XDWH, law.Status);
            }
            lblInfo.Text = $"共找到{res.Data.Count}条";
        }

        private void InitializeComponent()
        {
            txtKeyword = new TextBox();
            btnSearch = new Button();
            lblInfo = new Label();
            dgvResult = new DataGridView();
            SuspendLayout();
            txtKeyword.Location = new Point(12, 14);
            txtKeyword.Size = new Size(500, 25);
            btnSearch.Location = new Point(525, 12);
            btnSearch.Size = new Size(90, 28);
            btnSearch.Text = "查询";
            btnSearch.Click += btnSearch_Click;
            lblInfo.Location = new Point(630, 17);
            lblInfo.Size = new Size(200, 20);
            dgvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvResult.Location = new Point(12, 50);
            dgvResult.Size = new Size(860, 400);
            dgvResult.ReadOnly = true;
            dgvResult.AllowUserToAddRows = false;
            dgvResult.RowHeadersVisible = false;
            dgvResult.BackgroundColor = Color.White;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResult.Columns.Add("colNo", "序号");
            dgvResult.Columns.Add("colTitle", "标题");
            dgvResult.Columns.Add("colCode", "文号");
            dgvResult.Columns.Add("colIssueDate", "发文日期");
            dgvResult.Columns.Add("colXDWH", "现行文号");
            dgvResult.Columns.Add("colStatus", "状态");
            dgvResult.Columns[0].FillWeight = 30;
            dgvResult.Columns[1].FillWeight = 200;
            AcceptButton = btnSearch;
            ClientSize = new Size(884, 462);
            Controls.Add(txtKeyword);
            Controls.Add(btnSearch);
            Controls.Add(lblInfo);
            Controls.Add(dgvResult);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "法规查询";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
