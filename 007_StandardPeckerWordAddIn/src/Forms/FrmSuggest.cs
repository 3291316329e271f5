using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    // Skeleton (issue 9 fills it in): only what the ribbon calls.
    public partial class FrmSuggest : Form
    {
        public FrmSuggest()
        {
        }
    }
}
