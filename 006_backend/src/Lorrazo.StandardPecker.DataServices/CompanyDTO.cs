/*
 * Holds company account data for transfer, with data-annotation rules for validation: text fields
 * are capped by MaxLength, and the start and end dates must be supplied.
 */
using Lorrazo.StandardPecker.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices
{
    public class CompanyDTO
    {
        [MaxLength(100)]
        public string Name { get; set; }
        public int MaxUserCount { get; set; }


        /// <summary>
        /// The dates are nullable, so an omitted value stays null and the Required check fails with
        /// its message, instead of quietly binding to DateTime.MinValue.
        /// </summary>
        [Required(ErrorMessage = "请输入开始时间")]
        public DateTime? StartDate { get; set; }
        [Required(ErrorMessage = "请输入结束时间")]

        public DateTime? EndDate { get; set; }
        [MaxLength(50)]
        public string Province { get; set; }
        [MaxLength(100)]
        public string City { get; set; }
        [MaxLength(50)]
        public string Linkman { get; set; }
        [MaxLength(50)]
        public string Phone { get; set; }

        public DateTime CreateTime { get; set; }
        public long CreateUserId { get; set; }

        [MaxLength(50)]
        /// <summary>
        /// 服务专员
        /// </summary>
        public string ServiceSpecialist { get; set; }


        [MaxLength(50)]
        /// <summary>
        /// 服务专员电话
        /// </summary>
        public string ServiceTel { get; set; }


        /// <summary>
        /// 管理员
        /// </summary>
        public string AdminNames { get; set; }
    }
}
