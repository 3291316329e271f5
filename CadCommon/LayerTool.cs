// 各CAD插件共用（由<Compile Include="..\CadCommon\*.cs" />编译进每个插件）：临时标记图层及其上的矩形。
// 宿主命名空间由GSTARCAD / ZWCAD /（AutoCAD）选定。
using Lorrazo.StandardPecker.Common;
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

namespace ZalterioDll.Globle
{
    /// <summary>图层操作结果：状态statuts（拼写同调用方）与图层id</summary>
    public class LayerResult
    {
        public OperationResult statuts;
        public ObjectId LayerId;
    }

    public static class LayerTool
    {
        /// <summary>添加（或找到）图层，返回其id与Success</summary>
        public static LayerResult AddLayer(Database db, string layerName)
        {
            var result = new LayerResult { statuts = OperationResult.Failure };
            if (string.IsNullOrWhiteSpace(layerName)) return result;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (lt.Has(layerName))
                {
                    result.LayerId = lt[layerName];
                }
                else
                {
                    lt.UpgradeOpen();
                    var ltr = new LayerTableRecord { Name = layerName };
                    result.LayerId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                tr.Commit();
            }
            result.statuts = OperationResult.Success;
            return result;
        }

        /// <summary>删除模型空间中该图层上的图元，再删除图层；图层不存在时不做任何事</summary>
        public static void EraseLayer(Database db, string layerName)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (string.IsNullOrWhiteSpace(layerName) || !lt.Has(layerName))
                {
                    tr.Commit();
                    return;
                }
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var space = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in space)
                {
                    if (tr.GetObject(id, OpenMode.ForRead) is Entity ent && string.Equals(ent.Layer, layerName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        ent.UpgradeOpen();
                        ent.Erase();
                    }
                }
                if (db.Clayer != lt[layerName])
                {
                    tr.GetObject(lt[layerName], OpenMode.ForWrite).Erase();
                }
                tr.Commit();
            }
        }
    }

    public static class AddEntityTool
    {
        /// <summary>之后添加的图元所在图层</summary>
        public static string LayerName { get; set; }

        /// <summary>在模型空间的LayerName图层上添加对角线为p1-p2的红色闭合矩形</summary>
        public static ObjectId AddRectToModelSpace(Database db, Point2d p1, Point2d p2)
        {
            var pl = new Polyline();
            pl.AddVertexAt(0, p1, 0, 0, 0);
            pl.AddVertexAt(1, new Point2d(p2.X, p1.Y), 0, 0, 0);
            pl.AddVertexAt(2, p2, 0, 0, 0);
            pl.AddVertexAt(3, new Point2d(p1.X, p2.Y), 0, 0, 0);
            pl.Closed = true;
            pl.ColorIndex = 1;
            if (!string.IsNullOrWhiteSpace(LayerName)) pl.Layer = LayerName;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var space = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var id = space.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
                return id;
            }
        }
    }
}
