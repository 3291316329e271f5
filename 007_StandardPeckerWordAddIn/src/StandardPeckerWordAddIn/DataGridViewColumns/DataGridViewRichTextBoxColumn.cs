namespace StandardPeckerWordAddIn.DataGridViewColumns
{
    /// <summary>
    /// 推荐列：即004的DataGridViewRichTextBoxColumn（源文件由csproj链接），设计器按本插件命名空间引用
    /// </summary>
    public class DataGridViewRichTextBoxColumn : StandardPeckerCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn
    {
    }
}
