/*
 * Static helpers for the add-in's commands. They open a web address through the shell, show a
 * fixed safety notice or the standard dialog, draw the places in ZalterioModel.Default as red
 * closed polylines inside a block, remove that block, and reload the ribbon menu.
 * InsertPlacesBlock calls RemovePlacesBlock first, so each call rebuilds the block from scratch
 * and erases its older references.
 */
using Lorrazo.StandardPecker.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IFoxCAD.Cad;
using Serilog;
using StandardPeckerZWCADAddIn;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using StandardPeckerZWCADAddIn.Program;

namespace CadUtilities;

internal static class CadCommands
{
	public static void OpenUrl(string url)
	{
		// UseShellExecute lets the operating system choose the handler for the address, such as
		// the default browser.
		ProcessStartInfo startInfo = new ProcessStartInfo(url)
		{
			UseShellExecute = true,
			Verb = ResourceText.Decoder.GetString(1582442820 ^ 1582440646)
		};
		Process.Start(startInfo);
	}

    public static void ShowNotice()
    {
        MessageBox.Show(
            @"守住安全红线，依法依规生产。《安全生产法》第4条：安全生产管理坚持以人为本、安全第一、预防为主、综合治理的方针，建立健全全员安全生产责任制和安全生产规章制度，加强安全生产投入，完善安全生产条件，推进安全生产标准化、信息化建设，构建安全风险分级管控和隐患排查治理双重预防机制，健全风险防范化解机制，提高安全生产水平，确保安全生产。");
    }

    public static void ShowStandardDialog()
    {
        var frmStandardStart = new StandardPeckerZWCADAddIn.Program.frmStandardStart();
        frmStandardStart.ShowDialog();
    }


    /// <summary>
    /// 生成几何体
    /// </summary>
    internal static void InsertPlacesBlock()
    {
        // Removing the block first means Add below creates a fresh definition instead of colliding
        // with an existing one.
        RemovePlacesBlock();
        using DBTrans tr = new DBTrans((Document)null, true, true);
        var id = tr.BlockTable.Add("ZCAD_StaedPecker");
        tr.BlockTable.Change(id, btr =>
        {
            //清除所有图元
            btr.Cast<ObjectId>()
              .Select(oid => tr.GetObject(oid, OpenMode.ForWrite, false, false))
              .OfType<Entity>()
              .ForEach(e => e.Erase());

            //创建多段线
            ZalterioModel.Default.List
                .ForEach(q =>
                {
                    // Each place becomes a closed, zero-width polyline, and colour index 1 is red.
                    var pl = q.PtList
                        .ToPolyline(0, true);
                    pl.ColorIndex = 1;
                    btr.AddEntity(pl);
                });
        });


        // A reference is inserted at the origin only when at least one place exists; with an empty
        // list, the empty definition stays in the block table.
        if (ZalterioModel.Default.List.Any())
            tr.CurrentSpace.InsertBlock(Point3d.Origin,
                id,
                new Scale3d());
    }

	internal static void RemovePlacesBlock()
    {
        using (var db = new DBTrans((Document)null, true, true))
        {
            if (!db.BlockTable.Has("ZCAD_StaedPecker"))
                return;

            //先删除所有块内部的图形
            db.BlockTable
                .Change("ZCAD_StaedPecker", btr =>
                {
                    //清除所有图元
                    btr.GetBlockReferenceIds(true, false)
                        .Cast<ObjectId>()
                        .Select(id => id.GetObject(OpenMode.ForWrite, false, true))
                        .Where(_ => null != _)
                        .OfType<BlockReference>()
                        .ForEach(e => e.Erase());

                    btr.Cast<ObjectId>()
                        .Select(id => id.GetObject(OpenMode.ForWrite, false, true))
                        .Where(_ => null != _)
                        .OfType<Entity>()
                        .ToList()
                        .ForEach(e => e.Erase());
                });


            db.BlockTable.Remove("ZCAD_StaedPecker");

            Env.Document?.Editor.Regen();
        }

    }

    /// <summary>
    /// Adds one vertex per point in input order, with zero bulge and equal start and end width. For
    /// three points the vertex indexes are 0, 1 and 2, and closed joins the last back to the first.
    /// </summary>
    internal static Polyline ToPolyline(this IEnumerable<Point2d> points, double width = 0.0, bool closed = false)
    {
        var pl = new Polyline();
        for (var x = 0; x < points.Count(); x++)
        {
            pl.AddVertexAt(x, points.ElementAt(x), 0, width, width);
        }

        pl.Closed = closed;
        return pl;
    }

    [CommandMethod("AddMenu")]
    public static void LoadMenuFile()
    {
        using DBTrans tr = new((Document)null, true, false);
        // The ribbon library in the roaming AppData StandardPecker folder wins; otherwise the copy
        // in the install path's Res folder is used.
        var dllPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "StandardPecker"), "ribbon.dll");
        if (!File.Exists(dllPath))
        {
            dllPath = Path.Combine(LorrazoGlobal.AppCurrentPath,
                "Res", "ribbon.dll");
        }

        StandardPeckerZWCADAddIn.Program.Utils.ReloadPartialMenu(dllPath,
            @"StandardPecker.ZW.Ribbon.RibbonEventHandler_"); //这是修改ribn界面
    }
}
