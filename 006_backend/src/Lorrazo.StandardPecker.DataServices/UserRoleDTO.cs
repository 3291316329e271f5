/*
 * Carries a role's fields, and the length limits give their own messages when validated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices
{
    public class UserRoleDTO
    {
        public long Id { get; set; }
        /// <summary>
        /// Non-nullable, so an unset parent reads as 0.
        /// </summary>
        public long ParentId { get; set; }
        [MaxLength(60, ErrorMessage = "角色名称不能超过60字符")]
        public string RoleName { get; set; }
        public DateTime CreateTime { get; set; }
        [MaxLength(150, ErrorMessage = "描述不能超过150个字符")]
        public string Description { get; set; }
    }
}
