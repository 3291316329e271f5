namespace CadCommon
{
    /// <summary>
    /// AutoCAD 插件的部分：文字类型
    /// </summary>
    public partial class BlockResult
    {
        /// <summary>0 = DBText，1 = MText 或其他文字</summary>
        public int Type { get; set; }
    }
}
