namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 查询标准类
    /// </summary>
    public class StandardQueryItem
    {
        /// <summary>
        /// 标准ID
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// 标准名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 标准编号
        /// </summary>
        public string Code { get; set; }
    }
}
