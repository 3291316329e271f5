/*
 * Requests changing a standard's number from Code to NewCode, citing the announcement's title,
 * type and optional date. Index and Remark are optional, but the announcement title and type must
 * be present.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.DTO
{
    public class ReportUpdateCodeRequest
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// Current standard number to replace. It has the same Required rule and 50-character cap
        /// as NewCode, so a 51-character value fails in either field.
        /// </summary>
        [Required, MaxLength(50)]
        public string Code { get; set; }

        /// <summary>
        /// 新的标准号
        /// </summary>
        [Required, MaxLength(50)]
        public string NewCode { get; set; }


        /// <summary>
        /// 公告名称
        /// </summary>
        [MaxLength(200)]
        [Required]
        public string AnnoucementTitle { get; set; }

        /// <summary>
        /// 公告日期
        /// </summary>
        public DateTime? AnnoucementDate { get; set; }

        /// <summary>
        /// 公告类型
        /// </summary>
        [MaxLength(50)]
        [Required]
        public string AnnoucementType { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(200)]
        public string Remark { get; set; }
    }
}
