// CAD helpers several plug-ins miss alike (compiled into each CAD plug-in): the cell of DataGridViewRichTextBoxColumn
// (004_StandardPeckerCADAddIn/src/DataGridViewColumns). It shows the recommendation text: RTF is read through a
// RichTextBox, markup tags (<font ...>, <Text ... />) are dropped.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace StandardPeckerCADAddIn.DataGridViewColumns
{
    public class DataGridViewRichTextBoxCell : DataGridViewTextBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text)) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            if (text.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                using (var box = new RichTextBox { Rtf = text }) text = box.Text;
            }
            return Regex.Replace(text, "<[^>]*>", "");
        }
    }
}
