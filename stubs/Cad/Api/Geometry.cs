// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (Geometry namespace): points, vectors, matrices, plain math.
using System;
#if GSTARCAD
namespace Gssoft.Gscad.Geometry;
#elif ZWCAD
namespace ZwSoft.ZwCAD.Geometry;
#else
namespace Autodesk.AutoCAD.Geometry;
#endif

public struct Point2d
{
    public double X { get; }
    public double Y { get; }
    public Point2d(double x, double y) { X = x; Y = y; }
    public double DistanceTo(Point2d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
    public override string ToString() => $"({X},{Y})";
}

public struct Vector3d
{
    public double X { get; }
    public double Y { get; }
    public double Z { get; }
    public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);
}

public struct Point3d
{
    public double X { get; }
    public double Y { get; }
    public double Z { get; }
    public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public static Point3d Origin => new Point3d(0, 0, 0);
    public Point3d TransformBy(Matrix3d m) => m.Apply(this);
    public double DistanceTo(Point3d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y) + (p.Z - Z) * (p.Z - Z));
    public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public override string ToString() => $"({X},{Y},{Z})";
}

public struct Scale3d
{
    public double X { get; }
    public Scale3d(double s) { X = s; }
}

/// <summary>Affine transform: 3x3 part a, translation t (rotation about Z, scaling, displacement).</summary>
public struct Matrix3d
{
    private double a00, a01, a02, a10, a11, a12, a20, a21, a22, tx, ty, tz;
    private bool set;
    public static Matrix3d Identity => new Matrix3d { a00 = 1, a11 = 1, a22 = 1, set = true };
    public static Matrix3d Displacement(Vector3d v) { var m = Identity; m.tx = v.X; m.ty = v.Y; m.tz = v.Z; return m; }
    public static Matrix3d Scaling(double s, Point3d center)
    {
        var m = new Matrix3d { a00 = s, a11 = s, a22 = s, set = true };
        m.tx = center.X * (1 - s); m.ty = center.Y * (1 - s); m.tz = center.Z * (1 - s); return m;
    }
    /// <summary>Rotation about an axis parallel to Z through center (the only axis drawings use here).</summary>
    public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
    {
        double c = Math.Cos(angle), s = Math.Sin(angle);
        var m = new Matrix3d { a00 = c, a01 = -s, a10 = s, a11 = c, a22 = 1, set = true };
        m.tx = center.X - (c * center.X - s * center.Y); m.ty = center.Y - (s * center.X + c * center.Y); return m;
    }
    internal Point3d Apply(Point3d p)
    {
        var m = set ? this : Identity;
        return new Point3d(m.a00 * p.X + m.a01 * p.Y + m.a02 * p.Z + m.tx,
            m.a10 * p.X + m.a11 * p.Y + m.a12 * p.Z + m.ty,
            m.a20 * p.X + m.a21 * p.Y + m.a22 * p.Z + m.tz);
    }
    /// <summary>a * b: b applied first.</summary>
    public static Matrix3d operator *(Matrix3d a, Matrix3d b)
    {
        if (!a.set) a = Identity;
        if (!b.set) b = Identity;
        var o = Identity;
        o.a00 = a.a00 * b.a00 + a.a01 * b.a10 + a.a02 * b.a20; o.a01 = a.a00 * b.a01 + a.a01 * b.a11 + a.a02 * b.a21; o.a02 = a.a00 * b.a02 + a.a01 * b.a12 + a.a02 * b.a22;
        o.a10 = a.a10 * b.a00 + a.a11 * b.a10 + a.a12 * b.a20; o.a11 = a.a10 * b.a01 + a.a11 * b.a11 + a.a12 * b.a21; o.a12 = a.a10 * b.a02 + a.a11 * b.a12 + a.a12 * b.a22;
        o.a20 = a.a20 * b.a00 + a.a21 * b.a10 + a.a22 * b.a20; o.a21 = a.a20 * b.a01 + a.a21 * b.a11 + a.a22 * b.a21; o.a22 = a.a20 * b.a02 + a.a21 * b.a12 + a.a22 * b.a22;
        var t = a.Apply(new Point3d(b.tx, b.ty, b.tz));
        o.tx = t.X; o.ty = t.Y; o.tz = t.Z;
        return o;
    }
}
