using System;
using System.Windows.Forms;
using Lorrazo.StandardPecker.Common;

namespace StandardPeckerWordAddIn.DataGridViewColumns
{
    public class DataGridViewRichTextBoxColumn : DataGridViewColumn
    {
        public DataGridViewRichTextBoxColumn() : base(new DataGridViewRichTextBoxCell())
        {

        }

        public override DataGridViewCell CellTemplate
        {
            get => base.CellTemplate;
            set
            {
                if (!(value is DataGridViewRichTextBoxCell))
                {
                    throw new InvalidCastException("rich textbox column 只支持rich textboxcell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
