using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 推荐列单元格：CompareStr 的结果（"'#颜色'>字</font>" 片段）中不同的字以该颜色作底色画出，其余照常；
    /// 显示值（提示、复制）为去掉片段的纯文本。各插件的 DataGridViewRichTextBoxColumn 共用
    /// </summary>
    public class DataGridViewRichTextBoxCell : DataGridViewTextBoxCell
    {
        private static readonly Regex Mark = new Regex("'(#[0-9A-Fa-f]{6})'>(.*?)</font>");

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context) =>
            value is string s ? Mark.Replace(s, "$2") : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            string text = value?.ToString() ?? "";
            if (!Mark.IsMatch(text))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            var fore = (cellState & DataGridViewElementStates.Selected) != 0 ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
            var flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            var x = cellBounds.X + 2;
            var y = cellBounds.Y + 2;
            int at = 0;
            foreach (Match m in Mark.Matches(text + "'#000000'></font>"))
            {
                foreach (var (part, back) in new[] { (text.Substring(at, Math.Min(m.Index, text.Length) - at), Color.Empty), (m.Groups[2].Value, ColorTranslator.FromHtml(m.Groups[1].Value)) })
                {
                    var size = TextRenderer.MeasureText(graphics, part, cellStyle.Font, Size.Empty, flags);
                    if (part.Length > 0 && x + size.Width > cellBounds.Right - 2 && x > cellBounds.X + 2)
                    {
                        x = cellBounds.X + 2;
                        y += size.Height;
                    }
                    if (back != Color.Empty && part.Trim().Length > 0)
                    {
                        using (var brush = new SolidBrush(back)) graphics.FillRectangle(brush, x, y, size.Width, size.Height);
                    }
                    TextRenderer.DrawText(graphics, part, cellStyle.Font, new Point(x, y), fore, flags);
                    x += size.Width;
                }
                at = Math.Min(m.Index + m.Length, text.Length);
            }
        }
    }
}
