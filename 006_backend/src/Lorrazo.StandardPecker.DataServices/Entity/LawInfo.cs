/*
 * Holds one clause of a standard as a FreeSql entity keyed by a numeric Id and linked to its
 * document through DocId, which shares DocFileInfo.Id's 32-character limit. Position fields locate
 * the clause in the source, and the Tuijian fields and Info hold extra text.
 */
using FreeSql.DataAnnotations;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.Entity
{
    /// <summary>
    /// 推荐标准
    /// </summary>
    public class LawInfo
    {
        /// <summary>
        /// 标准明确Id
        /// </summary>
        [Column(IsPrimary = true)]
        public long Id { get; set; }
        /// <summary>
        /// 文件Id
        /// 也可以使用文件名
        /// </summary>
        [MaxLength(32)]
        public string DocId { get; set; }
        /// <summary>
        /// 条文内容
        /// </summary>
        [MaxLength(300)]
        public string Content { get; set; }
        /// <summary>
        /// 在段落列表中的索引
        /// </summary>
        public int? TableIndex { get; set; }
        /// <summary>
        /// Length and StartIndex are plain ints, so unset values read as 0, whereas TableIndex
        /// stays null when unset.
        /// </summary>
        public int Length { get; set; }
        public int StartIndex { get; set; }
        [MaxLength(300)]
        public string Name { get; set; }
        [MaxLength(300)]
        public string Code { get; set; }
        [MaxLength(300)]
        public string File { get; set; }
        /// <summary>
        /// Paragraph, row and cell positions are non-nullable, so 0 cannot be told apart from a
        /// value that was never assigned.
        /// </summary>
        public int ParaIndex { get; set; }
        public int ParaStartEnd { get; set; }
        public int ParaStartIndex { get; set; }
        public int RowIndex { get; set; }
        public int CellIndex { get; set; }
        /// <summary>
        /// Nullable, so a missing value is null rather than being confused with an Id of 0.
        /// </summary>
        public long? NextId { get; set; }
        /// <summary>
        /// 本条文是否有效
        /// </summary>
        public bool Visable { get; set; }
        [MaxLength(300)]
        public string Tags { get; set; }
        /// <summary>
        /// 条款说明
        /// </summary>
        [MaxLength(300)]
        public string Explain { get; set; }
        [MaxLength(300)]
        public string Tuijian { get; set; }
        /// <summary>
        /// Allows 1000 characters, more than the 300 given to Tuijian, Tuijian_Code and
        /// Tuijian_Name.
        /// </summary>
        [MaxLength(1000)]
        public string Tuijian_RTF { get; set; }
        [MaxLength(300)]
        public string Tuijian_Code { get; set; }
        [MaxLength(300)]
        public string Tuijian_Name { get; set; }
        /// <summary>
        /// Like Tuijian_RTF, this is one of the two 1000-character text fields.
        /// </summary>
        [MaxLength(1000)]
        public string Info { get; set; }
        /// <summary>
        /// 是否是自引用的条文
        /// </summary>
        public bool IsSelf { get; internal set; } = false;
    }
}
