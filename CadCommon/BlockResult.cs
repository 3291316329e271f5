// CAD helpers several plug-ins miss alike (compiled into each CAD plug-in): one text entity's matches and corners.
// The plug-ins disagree on Type (DocType or int) and the source entity: each adds those in its own partial part.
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
        /// <summary>The references found in the text.</summary>
        public IEnumerable<string> Keys { get; set; }

        /// <summary>The text's 4 corners in world coordinates ([0] and [2] opposite).</summary>
        public List<Point2d> ptList1 { get; set; }
    }
}
