using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.DTO
{
    /// <summary>
    /// Only Code is required, capped at 50 characters. Status is unvalidated free text, and a
    /// missing InvalidDate stays null.
    /// </summary>
    public class ReportInvalidRequest
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// 标准编号
        /// </summary>
        [Required]
        [MaxLength(50)]
        public string Code { get; set; }


        /// <summary>
        /// 废止日期
        /// </summary>
        public DateTime? InvalidDate { get; set; }



        /// <summary>
        /// 公告名称
        /// </summary>
        [MaxLength(200)]
        public string AnnoucementTitle { get; set; }

        /// <summary>
        /// 公告日期
        /// </summary>
        public DateTime? AnnoucementDate { get; set; }

        /// <summary>
        /// 公告类型
        /// </summary>
        [MaxLength(50)]
        public string AnnoucementType { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(200)]
        public string Remark { get; set; }

        /// <summary>
        ///  执行动作
        /// </summary>
        public string Status { get; set; }

    }
}
