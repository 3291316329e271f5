using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    // Skeleton (issue 9 fills it in): only what the ribbon calls.
    public partial class frmLawStart : Form
    {
        public frmLawStart()
        {
        }
    }
}
