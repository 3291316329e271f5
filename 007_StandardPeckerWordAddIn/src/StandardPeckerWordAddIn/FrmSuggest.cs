using System;
using System.Drawing;
using System.Windows.Forms;

using Lorrazo.StandardPecker.Common;
using Newtonsoft.Json;
using Serilog;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 意见反馈：把用户的意见提交到服务器
    /// </summary>
    public class FrmSuggest : Form
    {
        private Label lblContent;
        private TextBox txtContent;
        private Label lblContact;
        private TextBox txtContact;
        private Button btnSubmit;

        public FrmSuggest()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtContent.Text.IsNullOrWhiteSpace())
                {
                    MessageBox.Show("请填写意见内容");
                    return;
                }
                MessageBox.Show(Submit());
                Close();
            }
            catch (Exception ex)
            {
                Log.Logger.Error("意见反馈:" + ex.Message);
                MessageBox.Show("意见反馈:" + ex.Message);
            }
        }

        /// <summary>
        /// 提交意见，返回服务器的答复
        /// </summary>
        public string Submit()
        {
            WebApiClient.ClientId = Varaint.ClientId;
            var res = JsonConvert.DeserializeObject<ApiResponse<object>>(WebApiClient.PostData("api/feedback", new { Content = txtContent.Text.Trim(), Contact = txtContact.Text.Trim(), WebApiClient.ClientType }));
            if (res == null || !res.IsSuccess)
            {
                throw new Exception(res?.Message ?? "服务器没有应答");
            }
            return res.Message;
        }

        private void InitializeComponent()
        {
            lblContent = new Label();
            txtContent = new TextBox();
            lblContact = new Label();
            txtContact = new TextBox();
            btnSubmit = new Button();
            SuspendLayout();
            lblContent.Location = new Point(12, 12);
            lblContent.Size = new Size(300, 20);
            lblContent.Text = "您的意见或建议：";
            txtContent.Location = new Point(12, 35);
            txtContent.Multiline = true;
            txtContent.ScrollBars = ScrollBars.Vertical;
            txtContent.Size = new Size(460, 180);
            lblContact.Location = new Point(12, 228);
            lblContact.Size = new Size(300, 20);
            lblContact.Text = "联系方式（选填）：";
            txtContact.Location = new Point(12, 251);
            txtContact.Size = new Size(460, 25);
            btnSubmit.BackColor = Color.DodgerBlue;
            btnSubmit.FlatStyle = FlatStyle.Flat;
            btnSubmit.ForeColor = SystemColors.ButtonFace;
            btnSubmit.Location = new Point(182, 292);
            btnSubmit.Size = new Size(120, 36);
            btnSubmit.Text = "提交";
            btnSubmit.UseVisualStyleBackColor = false;
            btnSubmit.Click += btnSubmit_Click;
            BackColor = Color.White;
            ClientSize = new Size(484, 342);
            Controls.Add(lblContent);
            Controls.Add(txtContent);
            Controls.Add(lblContact);
            Controls.Add(txtContact);
            Controls.Add(btnSubmit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "意见反馈";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
