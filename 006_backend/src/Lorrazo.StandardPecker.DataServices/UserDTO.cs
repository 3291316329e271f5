using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// Carries user fields, including Password and Roles. MaxLength limits apply only where
    /// data-annotation validation is run on this object.
    /// </summary>
    public class UserDTO
    {
        public long Id { get; set; }
        public string UCode { get; set; }
        [MaxLength(60)]
        public string Username { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        [MaxLength(32)]
        public string Password { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        [MaxLength(255)]
        public string Avatar { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        [MaxLength(60)]
        public string Nickname { get; set; }
        /// <summary>
        /// 使用次数（查询次数）
        /// </summary>
        public int UseTimes { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        [MaxLength(100)]
        public string Email { get; set; }
        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool IsAdmin { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        [MaxLength(20)]
        public string Mobile { get; set; }
        /// <summary>
        /// 公司
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string Introduction { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime? LastLoginTime { get; set; }
        /// <summary>
        /// Non-nullable unlike LastLoginTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string CntyCode { get; set; }
        /// <summary>
        /// 角色Id
        /// </summary>
        public long URoleId { get; set; }
        public CompanyDTO Company { get; set; }
        /// <summary>
        /// Nullable with no default, so null stays distinct from false.
        /// </summary>
        public bool? IsAuthClient { get; set; }
        /// <summary>
        /// Not initialised here, so it is null until assigned.
        /// </summary>
        public virtual ICollection<UserRoleDTO> Roles { get; set; }


        /// <summary>
        /// 登录员所属公司的管理员（或超级管理员）
        /// </summary>
        public bool? IsCompanyAdmin { get; set; } = false;

    }
}
