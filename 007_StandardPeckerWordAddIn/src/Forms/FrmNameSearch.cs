using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    // Skeleton (issue 9 fills it in): only what the result pane calls.
    public partial class FrmNameSearch : Form
    {
        public FrmNameSearch(string key)
        {
        }

        public void ShowResult()
        {
        }
    }
}
