using System.Drawing;
using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 小程序：微信扫码打开StandardPecker小程序
    /// </summary>
    public class frmXCX : Form
    {
        private PictureBox picQrcode;
        private Label lblInfo;

        public frmXCX()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            picQrcode = new PictureBox();
            lblInfo = new Label();
            SuspendLayout();
            picQrcode.Image = Properties.Resources.qrcode;
            picQrcode.Location = new Point(40, 20);
            picQrcode.Size = new Size(240, 240);
            picQrcode.SizeMode = PictureBoxSizeMode.Zoom;
            lblInfo.Location = new Point(20, 270);
            lblInfo.Size = new Size(280, 24);
            lblInfo.Text = "微信扫一扫，使用StandardPecker小程序";
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.White;
            ClientSize = new Size(320, 310);
            Controls.Add(picQrcode);
            Controls.Add(lblInfo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "小程序";
            ResumeLayout(false);
        }
    }
}
