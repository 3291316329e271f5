/*
 * WinForms user control whose layout is built by InitializeComponent in its designer part; Dispose
 * releases the designer components container, when one exists, only on explicit disposal and
 * before the base cleanup.
 */
using System.Windows.Forms;

namespace StandardPeckerCADAddIn.Program
{
    public partial class ucStdResult : UserControl
    {
        public ucStdResult()
        {
            InitializeComponent();
        }

        #region 重写方法
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
