using System.Drawing;
using System.Windows.Forms;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 小程序宣传窗体：小程序码（空白占位图）和介绍语
    /// </summary>
    public class FrmMiniProgramPoster : Form
    {
        public FrmMiniProgramPoster()
        {
            Text = "标准啄木鸟小程序";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 340);
            Controls.Add(new PictureBox
            {
                Image = new Bitmap(1, 1),
                SizeMode = PictureBoxSizeMode.StretchImage,
                BorderStyle = BorderStyle.FixedSingle,
                Bounds = new Rectangle(30, 20, 240, 240),
            });
            Controls.Add(new Label
            {
                Text = MiniprogramEx.AboutText,
                TextAlign = ContentAlignment.MiddleCenter,
                Bounds = new Rectangle(10, 275, 280, 50),
            });
        }
    }
}
