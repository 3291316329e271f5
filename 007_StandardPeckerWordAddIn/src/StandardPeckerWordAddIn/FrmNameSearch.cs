using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Newtonsoft.Json;
using Serilog;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 按名称查询标准：以检查结果一行（Id）所引用的标准名称在服务器查询同名的标准
    /// </summary>
    public class FrmNameSearch : Form
    {
        private readonly string key;
        private Label lblInfo;
        private DataGridView dgvResult;

        /// <param name="key">检查结果的Id</param>
        public FrmNameSearch(string key)
        {
            this.key = key;
            InitializeComponent();
        }

        /// <summary>
        /// 查询并显示本窗体
        /// </summary>
        public void ShowResult()
        {
            try
            {
                var name = new DataService().Get(long.Parse(key))?.Name;
                var json = WebApiClient.Get("/api/standard/search", new Dictionary<string, string> { ["name"] = Uri.EscapeDataString(name ?? "") });
                var res = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultItemDTO>>>(json);
                if (res == null || !res.IsSuccess)
                {
                    throw new Exception(res?.Message ?? "无法连接服务器");
                }
                var i = 0;
                foreach (var std in res.Data)
                {
                    dgvResult.Rows.Add(++i, std.Code, std.Title, std.NowST, std.ActiveTime?.ToString("yyyy-MM-dd"), std.Explain);
                }
                lblInfo.Text = $"“{name}”：共找到{res.Data.Count}条";
                Show();
            }
            catch (Exception ex)
            {
                Log.Logger.Error("标准名称查询:" + ex.Message);
                MessageBox.Show("标准名称查询:" + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            dgvResult = new DataGridView();
            SuspendLayout();
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(760, 22);
            dgvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvResult.Location = new Point(12, 40);
            dgvResult.Size = new Size(760, 300);
            dgvResult.ReadOnly = true;
            dgvResult.AllowUserToAddRows = false;
            dgvResult.RowHeadersVisible = false;
            dgvResult.BackgroundColor = Color.White;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResult.Columns.Add("colNo", "序号");
            dgvResult.Columns.Add("colCode", "标准号");
            dgvResult.Columns.Add("colTitle", "标准名称");
            dgvResult.Columns.Add("colState", "状态");
            dgvResult.Columns.Add("colActive", "实施日期");
            dgvResult.Columns.Add("colExplain", "说明");
            dgvResult.Columns[0].FillWeight = 30;
            ClientSize = new Size(784, 352);
            Controls.Add(lblInfo);
            Controls.Add(dgvResult);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "标准名称查询";
            ResumeLayout(false);
        }
    }
}
