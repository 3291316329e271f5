using System;
using System.Collections.Generic;
using ZwSoft.ZwCAD.Geometry;

namespace StandardPeckerZWCADAddIn;

/// <summary>
/// 标记框（四个角点）
/// </summary>
public class Place
{
    private readonly string neiRong;
    private readonly Point2d pt0;
    private readonly Point2d pt1;
    private readonly Point2d pt2;
    private readonly Point2d pt3;

    public Place(string neiRong, List<Point2d> ptList)
    {
        this.neiRong = neiRong;
        if (ptList.Count != 4)
            throw new Exception("内觉不等于四个点的框");
        pt0 = ptList[0];
        pt1 = ptList[1];
        pt2 = ptList[2];
        pt3 = ptList[3];
    }

    public string Str => neiRong;

    public List<Point2d> PtList => new List<Point2d> { pt0, pt1, pt2, pt3 };
}
