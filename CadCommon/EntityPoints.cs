// 各CAD插件共用（编译进每个插件）：文字图元的4个角点。
#if GSTARCAD
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.Geometry;
#elif ZWCAD
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
#else
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
#endif

namespace GeometryHelpers
{
    public static class EntityPoints
    {
        /// <summary>
        /// 图元（DBText、MText等）范围的4个角点，依次为左下、右下、右上、左上；[0]与[2]为对角
        /// </summary>
        public static Point3d[] GetBoundingPoints(this Entity ent) => ent.GeometricExtents.GetPoints();

        /// <summary>范围的4个角点，顺序同上（008 DocumentAnalyst）</summary>
        public static Point3d[] GetPoints(this Extents3d ext)
        {
            Point3d min = ext.MinPoint, max = ext.MaxPoint;
            return new[] { min, new Point3d(max.X, min.Y, min.Z), max, new Point3d(min.X, max.Y, min.Z) };
        }
    }
}
