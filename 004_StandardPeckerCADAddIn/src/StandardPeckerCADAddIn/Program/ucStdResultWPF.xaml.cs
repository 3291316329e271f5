/*
 * WPF user control whose content is defined entirely in its XAML and loaded by
 * InitializeComponent.
 */
namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// ucStdResultWPF.xaml 的交互逻辑
    /// </summary>
    public partial class ucStdResultWPF : System.Windows.Controls.UserControl
    {
        public ucStdResultWPF()
        {
            this.InitializeComponent();
        }
    }
}
