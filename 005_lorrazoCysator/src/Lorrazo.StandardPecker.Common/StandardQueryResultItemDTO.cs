using Newtonsoft.Json;
using System;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// Dates, Scope and CommandMode are nullable, so a missing value stays null. State and Quality
    /// are not nullable, so if they are absent from the JSON they keep their zero defaults. Remark
    /// is a public field, which Newtonsoft.Json serializes along with the properties.
    /// </summary>
    public class StandardQueryResultItemDTO
    {
        /// <summary>
        /// 用于Json序列化
        /// </summary>
        public string Remark;

        /// <summary>
        /// 标准号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 标准名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 标准状态
        /// </summary>
        public StdStateEnum State { get; set; }

        /// <summary>
        /// 启用日期
        /// </summary>
		public DateTime? ActiveTime { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
		public DateTime? IssueDate { get; set; }

        /// <summary>
        /// 废除时间
        /// </summary>
		public DateTime? InvalidDate { get; set; }

        /// <summary>
        /// 当前状态
        /// </summary>
        public string NowST { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Explain { get; set; }

        /// <summary>
        /// 质量等级
        /// </summary>
        public Int32 Quality { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public float? Scope { get; set; }

        /// <summary>
        /// 命令模式
        /// </summary>
        public byte? CommandMode { get; set; }

        /// <summary>
        /// 新标准号
        /// </summary>
        public string NewCode { get; set; }
    }
}
