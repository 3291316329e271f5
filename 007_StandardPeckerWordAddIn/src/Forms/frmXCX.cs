using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    // Skeleton (issue 9 fills it in): only what the ribbon calls.
    public partial class frmXCX : Form
    {
        public frmXCX()
        {
        }
    }
}
