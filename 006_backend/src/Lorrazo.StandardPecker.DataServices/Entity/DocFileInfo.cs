/*
 * Describes one stored document file as a FreeSql entity keyed by a string Id.
 * StandardService.AddFile matches rows on Name plus UserId, refreshing LastCheckTime or setting
 * CreateTime.
 */
using FreeSql.DataAnnotations;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.Entity
{
    /// <summary>
    /// 文档文件信息
    /// </summary>
    public class DocFileInfo
    {
        /// <summary>
        /// Primary key, at most 32 characters; AddFile never fills it, so inserted rows keep
        /// whatever the caller set.
        /// </summary>
        [MaxLength(32)]
        [Column(IsPrimary = true)]
        public string Id { get; set; }

        /// <summary>
        /// 文档标题
        /// </summary>
        [MaxLength(250)]
        public string Name { get; set; }
        /// <summary>
        /// 文件文件所在目录
        /// </summary>
        [MaxLength(500)]
        public string Path { get; set; }
        /// <summary>
        /// 最后检测时间
        /// </summary>
        public DateTime? LastCheckTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// Paired with Name, this finds an existing row in AddFile.
        /// </summary>
        public long UserId { get; set; }
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        [MaxLength(10)]
        public string DocType { get; set; } = "";
    }
}
