namespace CadCommon
{
    /// <summary>
    /// 004 的部分：文字类型
    /// </summary>
    public partial class BlockResult
    {
        /// <summary>0 = DBText，1 = MText 或其他文字</summary>
        public int Type { get; set; }
    }
}
