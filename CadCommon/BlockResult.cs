// 各CAD插件共用（编译进每个插件）：一个文字图元的匹配项与角点。
// 文字类型（DocType或int）与源图元各插件不同，由各插件的partial部分补上。
using System.Collections.Generic;
#if GSTARCAD
using Gssoft.Gscad.Geometry;
#elif ZWCAD
using ZwSoft.ZwCAD.Geometry;
#else
using Autodesk.AutoCAD.Geometry;
#endif

namespace CadCommon
{
    public partial class BlockResult
    {
        /// <summary>文字中找到的标准引用</summary>
        public IEnumerable<string> Keys { get; set; }

        /// <summary>文字的4个角点，世界坐标（[0]与[2]为对角）</summary>
        public List<Point2d> ptList1 { get; set; }
    }
}
