/*
 * Carries a law document's title, code numbers, dates, remark and optional log id for saving. Its
 * attributes take effect only when DataAnnotations validation runs, and each date may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.DTO
{
    public class LawSaveRequest
    { 
        /// <summary>
        /// Required rejects null, empty and whitespace-only titles, and a 256-character title fails
        /// MaxLength.
        /// </summary>
        [Required(ErrorMessage = "必须输入名称")]
        [MaxLength(255,ErrorMessage ="文件名称长度过长")]
        public string Title { get; set; }

        /// <summary>
        /// Optional: null passes MaxLength, so only codes over 100 characters fail.
        /// </summary>
        [MaxLength(100, ErrorMessage = "文号长度过长")]
        public string Code { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? IssueDate { get; set; }
        /// <summary>
        /// 实施日期
        /// </summary>
        public DateTime? ActiveDate { get; set; }

        /// <summary>
        /// 修订文号
        /// </summary>
        [MaxLength(100, ErrorMessage = "最新修正文号长度过长")]
        public string LatestCode { get; set; }

        /// <summary>
        /// 修订日期
        /// </summary>
        public DateTime? LatestDate { get; set; }

        [MaxLength(100, ErrorMessage = "废止文号长度过长")]
        public string InvalidCode { get; set; }

        /// <summary>
        /// 废止日期
        /// </summary>
        public DateTime? InvalidDate { get; set; }

        /// <summary>
        /// Remark allows twice the 100-character limit of the code fields.
        /// </summary>
        [MaxLength(200, ErrorMessage = "备注内容长度过长")]
        public string Remark { get; set; }

        /// <summary>
        /// 日志标识
        /// </summary>
        public long? LogId { get; set; }
    }
}
