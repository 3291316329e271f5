// CAD helpers several plug-ins miss alike (compiled into each CAD plug-in): the 4 corners of a text entity.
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
        /// The 4 corners of the entity's extents (DBText, MText, ...) in ring order from the lower left:
        /// [0] lower left, [1] lower right, [2] upper right, [3] upper left; [0] and [2] are opposite.
        /// </summary>
        public static Point3d[] GetBoundingPoints(this Entity ent) => ent.GeometricExtents.GetPoints();

        /// <summary>The same 4 corners of an extents (008 DocumentAnalyst).</summary>
        public static Point3d[] GetPoints(this Extents3d ext)
        {
            Point3d min = ext.MinPoint, max = ext.MaxPoint;
            return new[] { min, new Point3d(max.X, min.Y, min.Z), max, new Point3d(min.X, max.Y, min.Z) };
        }
    }
}
