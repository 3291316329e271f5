using FreeSql.DataAnnotations;
using System.ComponentModel.DataAnnotations;

namespace Lorrazo.StandardPecker.DataServices.Entity
{
    public  class StandardInfo
    {
        /// <summary>
        /// Id标识
        /// </summary>
        [Column(IsPrimary = true)]
        public long Id { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        [MaxLength(32)]
        public string DocId { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [MaxLength(300)]
        public string Content { get; set; }

        /// <summary>
        /// 表中序号
        /// </summary>
        public int? TableIndex { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public int Length { get; set; }
        /// <summary>
        /// 开始序号
        /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
        /// 标准名称
        /// </summary>
        [MaxLength(300)]
        public string Name { get; set; }
        /// <summary>
        /// 标准编号
        /// </summary>
        [MaxLength(300)]
        public string Code { get; set; }
        /// <summary>
        /// 标准绝对路径
        /// </summary>
        [MaxLength(300)]
        public string File { get; set; }

        /// <summary>
        /// 段落ID
        /// </summary>
        public int ParaIndex { get; set; }

        /// <summary>
        /// 段落终止
        /// </summary>
        public int ParaStartEnd { get; set; }

        /// <summary>
        /// 段落开始序号
        /// </summary>
        public int ParaStartIndex { get; set; }

        /// <summary>
        /// 年号
        /// </summary>
        [MaxLength(20)]
        public string YearCode { get; set; }

        /// <summary>
        /// 行序号
        /// </summary>
        public int RowIndex { get; set; }
        /// <summary>
        /// 列序号
        /// </summary>
        public int CellIndex { get; set; }

        /// <summary>
        /// 下一个内容ID
        /// </summary>
        public long? NextId {get;set;}

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visable { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        [MaxLength(300)]
        public string Tags { get; set; }
        /// <summary>
        /// 解释
        /// </summary>
        [MaxLength(300)]
        public string Explain { get; set; }



        /// <summary>
        /// 推荐编号
        /// </summary>
        [MaxLength(300)]
        public string Tuijian { get; set; }

        /// <summary>
        /// 推荐Rtf
        /// </summary>
        [MaxLength(1000)]
        public string Tuijian_RTF { get; set; }


        /// <summary>
        /// 推荐编码
        /// </summary>
        [MaxLength(300)]
        public string Tuijian_Code { get; set; }

        /// <summary>
        /// 推荐标准名称
        /// </summary>
        [MaxLength(300)]
        public string Tuijian_Name { get; set; }

        /// <summary>
        /// 推荐编码集合
        /// </summary>
        public string Points { get; set; }
    }
}
