namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// ucStdResult.xaml 的交互逻辑
    /// </summary>
    public partial class ucStdResultWPF : System.Windows.Controls.UserControl
    {
        public ucStdResultWPF()
        {
            this.InitializeComponent();
        }
    }
}
