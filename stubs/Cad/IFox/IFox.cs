// Stand-in for the IFoxCAD.Cad library (built over the GstarCAD/AutoCAD/ZWCAD managed API stand-in of ../Api):
// only the members the plug-ins call: DBTrans, its symbol tables, and the extension helpers.
// CollectionEx.ForEach is left out: the plug-ins get it from Z.ExtensionMethods (both would be ambiguous).
using System;
using System.Collections.Generic;
using System.Linq;
namespace IFoxCAD.Cad;

public static class Env
{
    public static Document Document => CoreApp.DocumentManager.MdiActiveDocument;
    public static Editor Editor => Document?.Editor;
}

public class DBTrans : IDisposable
{
    private static readonly Stack<DBTrans> open = new Stack<DBTrans>();
    private readonly bool commit;
    private readonly DocumentLock docLock;
    public static DBTrans Top => open.Count > 0 ? open.Peek() : throw new InvalidOperationException("no DBTrans open");
    public DBTrans(Document doc = null, bool commit = true, bool docLock = false)
    {
        Document = doc ?? Env.Document;
        Database = Document?.Database ?? HostApplicationServices.WorkingDatabase;
        this.commit = commit;
        if (docLock) this.docLock = Document?.LockDocument();
        Transaction = Database.TransactionManager.StartTransaction();
        BlockTable = new SymbolTable<BlockTable, BlockTableRecord>(this, Database.BlockTableId);
        open.Push(this);
    }
    public Document Document { get; }
    public Database Database { get; }
    public Transaction Transaction { get; }
    public SymbolTable<BlockTable, BlockTableRecord> BlockTable { get; }
    public BlockTableRecord CurrentSpace => (BlockTableRecord)GetObject(Database.CurrentSpaceId);
    public DBObject GetObject(ObjectId id, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool openLockedLayer = false) =>
        Transaction.GetObject(id, mode, openErased, openLockedLayer);
    public void Dispose()
    {
        if (commit) Transaction.Commit(); else Transaction.Abort();
        docLock?.Dispose();
        if (open.Count > 0 && open.Peek() == this) open.Pop();
    }
}

public class SymbolTable<TTable, TRecord> where TTable : DbSymbolTable where TRecord : SymbolTableRecord, new()
{
    private readonly DBTrans tr;
    internal SymbolTable(DBTrans tr, ObjectId tableId) { this.tr = tr; CurrentSymbolTable = (TTable)tr.GetObject(tableId); }
    public TTable CurrentSymbolTable { get; }
    public bool Has(string key) => CurrentSymbolTable.Has(key);
    public ObjectId this[string key] => Has(key) ? CurrentSymbolTable[key] : ObjectId.Null;
    public ObjectId Add(string name, Action<TRecord> action = null)
    {
        var id = this[name];
        if (!id.IsNull) return id;
        var record = new TRecord { Name = name };
        id = CurrentSymbolTable.Add(record);
        action?.Invoke(record);
        return id;
    }
    public void Change(string name, Action<TRecord> action) { var id = this[name]; if (!id.IsNull) Change(id, action); }
    public void Change(ObjectId id, Action<TRecord> action) => action((TRecord)tr.GetObject(id, OpenMode.ForWrite));
    public void Remove(string name) { var id = this[name]; if (!id.IsNull) Remove(id); }
    public void Remove(ObjectId id) => tr.GetObject(id, OpenMode.ForWrite).Erase();
}

public static class ObjectIdEx
{
    public static IEnumerable<T> GetObject<T>(this IEnumerable<ObjectId> ids, OpenMode openMode = OpenMode.ForRead, bool openErased = false, bool openLockedLayer = false) where T : DBObject =>
        ids.Select(id => DBTrans.Top.GetObject(id, openMode, openErased, openLockedLayer)).OfType<T>();
}

public static class SymbolTableRecordEx
{
    public static ObjectId AddEntity(this BlockTableRecord btr, Entity entity) => btr.AppendEntity(entity);
    public static ObjectId InsertBlock(this BlockTableRecord btr, Point3d position, ObjectId blockId, Scale3d scale = default, double rotation = 0, Dictionary<string, string> atts = null)
    {
        var br = new BlockReference(position, blockId) { Rotation = rotation, ScaleFactors = scale.X == 0 ? new Scale3d(1) : scale };
        return btr.AppendEntity(br);
    }
}

public static class BlockReferenceEx
{
    /// <summary>Calls action for the entity and, through block references, every nested entity with its transform to world.</summary>
    public static void NestedForEach(this Entity blockReference, Action<Entity, Matrix3d> action, DBTrans tr = null)
    {
        tr ??= DBTrans.Top;
        void Walk(Entity ent, Matrix3d mt)
        {
            action(ent, mt);
            if (ent is BlockReference br)
            {
                var inner = mt * br.BlockTransform;
                var btr = (BlockTableRecord)tr.GetObject(br.BlockTableRecord);
                foreach (ObjectId id in btr)
                    if (tr.GetObject(id) is Entity e) Walk(e, inner);
            }
        }
        Walk(blockReference, Matrix3d.Identity);
    }
}

public static class GeometryEx
{
    public static Point2d Point2d(this Point3d pt) => new Point2d(pt.X, pt.Y);
    public static Point3d Z20(this Point3d pt) => new Point3d(pt.X, pt.Y, 0);
    public static Point2d GetMidPointTo(this Point2d a, Point2d b) => new Point2d((a.X + b.X) / 2, (a.Y + b.Y) / 2);
}

public static class PolylineEx
{
    public static Polyline ToPolyline(this IEnumerable<Point2d> points, double width = 0, bool closed = false)
    {
        var pl = new Polyline();
        foreach (var p in points) pl.AddVertexAt(pl.NumberOfVertices, p, 0, width, width);
        pl.Closed = closed;
        return pl;
    }
}

public static class EditorEx
{
    /// <summary>Sets the view to the window min..max grown by offsetDist on each side.</summary>
    public static void ZoomWindow(this Editor ed, Point3d minPoint, Point3d maxPoint, double offsetDist = 0)
    {
        double w = Math.Abs(maxPoint.X - minPoint.X) + 2 * offsetDist, h = Math.Abs(maxPoint.Y - minPoint.Y) + 2 * offsetDist;
        ed.SetCurrentView(new ViewTableRecord
        {
            CenterPoint = new Point2d((minPoint.X + maxPoint.X) / 2, (minPoint.Y + maxPoint.Y) / 2),
            Width = w,
            Height = h,
        });
    }
}
