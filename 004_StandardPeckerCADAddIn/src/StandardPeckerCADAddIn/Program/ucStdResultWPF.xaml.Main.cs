namespace StandardPeckerCADAddIn.Program
{
    public partial class ucStdResultWPF : System.Windows.Controls.UserControl
    {
          
    }
}
