/*
 * Holds the static helpers behind the add-in's commands: they open a URL, show a notice, open the
 * standard-check dialog, load the menu and manage a block named "LorrazoViewports". ViewPort first
 * calls HideViewPorts, which erases every reference to that block and removes its definition. It
 * then rebuilds the block with one red closed outline per Place in ZalterioModel.Default.List and
 * inserts it at the origin. ToPolyLine2d turns each Place's four corners into those outlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using IFoxCAD.Cad;

using Lorrazo.StandardPecker.Common;

using Z.ExtensionMethods;

namespace StandardPeckerCADAddIn
{
    internal static class Main
    {
        public static void Web(string url)
        {
            // With shell execute and the "open" verb, the system's default handler opens the URL.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url)
            {
                UseShellExecute = true, Verb = "open"
            });
        }

        public static void MsgLaw()
        {
            MessageBox.Show("请等待制图室审核通过后将按BZGC.LSP发送至制图室验收！");
        }

        public static void StdCheck()
        {
            new StandardPeckerCADAddIn.Program.frmStandardStart().ShowDialog();
        }

        public static void ViewPort()
        {
            HideViewPorts();
            using (var Adb = new DBTrans((Document)null, true, true))
            {
                ObjectId btrId = Adb.BlockTable.Add("LorrazoViewports", null);
                // The erase step clears any entities the record already holds, so only the current
                // places are drawn. Colour index 1 is red.
                Adb.BlockTable.Change(btrId, btr =>
                {
                    btr.Cast<ObjectId>()
                        .Select(id => Adb.GetObject(id, OpenMode.ForWrite, false, false))
                        .OfType<Entity>()
                        .ForEach(e => e.Erase());
                    foreach (var p in ZalterioModel.Default.List)
                    {
                        var polyline = p.PtList.ToPolyLine2d(0, true);
                        polyline.ColorIndex = 1;
                        btr.AddEntity(polyline);
                    }
                });
                // When the list is empty, the definition stays empty and nothing is inserted.
                if (ZalterioModel.Default.List.Any())
                {
                    Adb.CurrentSpace.InsertBlock(Point3d.Origin, btrId);
                }
            }
        }

        public static void HideViewPorts()
        {
            using (var adb = new DBTrans((Document)null, true, true))
            {
                if (!adb.BlockTable.Has("LorrazoViewports"))
                {
                    return;
                }

                //删除四框视口块内容
                adb.BlockTable.Change("LorrazoViewports", btr =>
                {
                    // References are erased first, so no inserted instance still points at the
                    // definition removed below.
                    btr.GetBlockReferenceIds(true, false)
                        .Cast<ObjectId>()
                        .Select(id => adb.GetObject(id, OpenMode.ForWrite, false, true))
                        .OfType<BlockReference>()
                        .ForEach(e => e.Erase());
                    btr.Cast<ObjectId>()
                        .Select(id => id.GetObject(OpenMode.ForWrite, false, true))
                        .OfType<Entity>()
                        .ToList()
                        .ForEach(e => e.Erase());
                });
                adb.BlockTable.Remove("LorrazoViewports");
                // The null-conditional skips the redraw when no document is active.
                Env.Document?.Editor.Regen();
            }
        }

        /// <summary>
        /// Each point becomes vertex i with bulge 0, which gives straight segments, and with equal
        /// start and end widths. For example, four corners with closed true give a closed
        /// four-sided outline.
        /// </summary>
        internal static Polyline ToPolyLine2d(this IEnumerable<Point2d> pts, double width = 0, bool closed = false)
        {
            var polyline = new Polyline();
            for (int i = 0; i < pts.Count(); i++)
            {
                polyline.AddVertexAt(i, pts.ElementAt(i), 0, width, width);
            }

            polyline.Closed = closed;
            return polyline;
        }

        [CommandMethod("AddMenu")]
        public static void AddMenu()
        {
            using (new DBTrans())
            {
                string menuPath = System.IO.Path.Combine(
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ""),
                    "");
                // When no file exists at the AppData-based path, the path based on AppCurrentPath
                // is used instead.
                if (!System.IO.File.Exists(menuPath))
                {
                    menuPath = System.IO.Path.Combine(LorrazoGlobal.AppCurrentPath, "");
                }

                StandardPeckerCADAddIn.Program.Utils.LoadMenu(menuPath, "");
            }
        }
    }
}
