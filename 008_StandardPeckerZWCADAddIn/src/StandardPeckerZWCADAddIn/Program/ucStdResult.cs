/*
 * WinForms result panel whose constructor only builds the designer-defined buttons, labels and
 * result grid.
 */
using System.Windows.Forms;

namespace StandardPeckerZWCADAddIn.Program
{
    /// <summary>
    /// 检查结果窗体
    /// </summary>
    public partial class ucStdResult : UserControl
    {
        public ucStdResult()
        {
            InitializeComponent();
        }
    }
}
