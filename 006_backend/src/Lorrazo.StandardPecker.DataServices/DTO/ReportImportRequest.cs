using System;

namespace Lorrazo.StandardPecker.DataServices.DTO
{
    /// <summary>
    /// Only AnnoucementTitle is length-checked, at 100 characters. Code and Title are not marked
    /// Required, so empty values must be caught by the caller. IsAllowUpdate defaults to true when
    /// omitted from input.
    /// </summary>
    public class ReportImportRequest
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// 标准编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 发布的日期
        /// </summary>
        public DateTime? IssueDate { get; set; }
        /// <summary>
        /// 实施的日期
        /// </summary>
        public DateTime? ActiveTime { get; set; }
        /// <summary>
        /// 被替代文号
        /// </summary>
        public string BeReplaceEx { get; set; }
        /// <summary>
        /// 被替代文号2
        /// </summary>
        public string BeReplaceEx2 { get; set; }

        /// <summary>
        /// 换发布单位
        /// </summary>
        public string IssuedBy { get; set; }

        /// <summary>
        /// 公告名称
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(100)]
        public string AnnoucementTitle { get; set; }
        /// <summary>
        /// 是否允许修改标准号
        /// </summary>
        public bool IsAllowUpdate { get; set; } = true;


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

    }
}
