using System.Collections.Generic;
using ZwSoft.ZwCAD.Geometry;

namespace StandardPeckerZWCADAddIn;

/// <summary>
/// 标记框（四个角点）
/// </summary>
public class Place
{
    public List<Point2d> PtList { get; } = new();
}
