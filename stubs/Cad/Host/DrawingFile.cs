// Stand-in for the GstarCAD/AutoCAD/ZWCAD drawing file reader: builds the in-memory Database from a plain text file.
// Grammar, one entity a line ('#' starts a comment; numbers use '.'; the text runs to the end of the line):
//   LAYER name                      a layer
//   TEXT x y height text            DBText at (x,y), optional "@layer" right after the keyword: TEXT@Notes x y h text
//   MTEXT x y height text           MText, (x,y) its top-left corner, "\P" breaks lines
//   PLINE x1,y1 x2,y2 ... [closed]  lightweight polyline
//   BLOCK name x y [rotation°]      block reference at (x,y); the lines indented deeper below it are the entities of
//                                   block "name" (block coordinates; nesting allowed). A later BLOCK of a defined name
//                                   with no indented lines inserts the same definition again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

internal static class DrawingFile
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static Database Load(string path)
    {
        var db = new Database(true, false) { Filename = Path.GetFullPath(path) };
        var lines = File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")).ToList();
        int i = 0;
        var bt = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForWrite);
        Read(db, bt, (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite), lines, ref i, -1);
        return db;
    }

    private static int Indent(string l) => l.Length - l.TrimStart().Length;

    private static void Read(Database db, BlockTable bt, BlockTableRecord owner, List<string> lines, ref int i, int parentIndent)
    {
        while (i < lines.Count && Indent(lines[i]) > parentIndent)
        {
            int indent = Indent(lines[i]);
            var line = lines[i].Trim();
            var parts = line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
            var kw = parts[0].Split('@');
            string layer = kw.Length > 1 ? kw[1] : "0";
            double D(int k) => double.Parse(parts[k], Inv);
            string Rest(int k) => string.Join(" ", line.Split(new[] { ' ' }, k + 1, StringSplitOptions.RemoveEmptyEntries).Skip(k));
            i++;
            switch (kw[0].ToUpperInvariant())
            {
                case "LAYER":
                    var lt = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForWrite);
                    if (!lt.Has(parts[1])) lt.Add(new LayerTableRecord { Name = parts[1] });
                    break;
                case "TEXT":
                    owner.AppendEntity(new DBText { Position = new Point3d(D(1), D(2), 0), Height = D(3), TextString = Rest(4), Layer = layer });
                    break;
                case "MTEXT":
                    owner.AppendEntity(new MText { Location = new Point3d(D(1), D(2), 0), TextHeight = D(3), Contents = Rest(4), Layer = layer });
                    break;
                case "PLINE":
                    var pl = new Polyline { Layer = layer };
                    foreach (var xy in parts.Skip(1).SelectMany(p => p.Split(' ')).Where(p => p.Contains(',')))
                        pl.AddVertexAt(pl.NumberOfVertices, new Point2d(double.Parse(xy.Split(',')[0], Inv), double.Parse(xy.Split(',')[1], Inv)), 0, 0, 0);
                    pl.Closed = line.EndsWith("closed", StringComparison.OrdinalIgnoreCase);
                    owner.AppendEntity(pl);
                    break;
                case "BLOCK":
                    BlockTableRecord def;
                    if (bt.Has(parts[1])) def = (BlockTableRecord)bt[parts[1]].GetObject(OpenMode.ForWrite);
                    else { def = new BlockTableRecord { Name = parts[1] }; bt.Add(def); }
                    Read(db, bt, def, lines, ref i, indent);
                    double rot = parts.Length > 4 ? double.Parse(parts[4], Inv) * Math.PI / 180 : 0;
                    owner.AppendEntity(new BlockReference(new Point3d(D(2), D(3), 0), def.ObjectId) { Rotation = rot, Layer = layer });
                    break;
                default:
                    throw new InvalidDataException($"{Path.GetFileName(db.Filename)}: unknown line '{line}'");
            }
        }
    }
}
