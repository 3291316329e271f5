using System;

namespace Lorrazo.StandardPecker.DataServices.DTO
{
    /// <summary>
    /// Id is a non-nullable long and reads 0 when never set. Status and XDWH carry no validation
    /// and may be null.
    /// </summary>
    public class LawSearchResultDTO
    {
        /// <summary>
        /// 得分
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 发文日期
        /// </summary>

        public DateTime? IssueDate { get; set; }	

        /// <summary>
        /// 文号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 现行文号
        /// </summary>
        public string XDWH { get; set; }
    }
}
