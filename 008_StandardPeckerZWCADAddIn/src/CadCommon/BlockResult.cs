namespace CadCommon
{
    /// <summary>
    /// 本插件的部分：文字类型 0 = DBText，1 = MText
    /// </summary>
    public partial class BlockResult
    {
        public int Type { get; set; }
    }
}
