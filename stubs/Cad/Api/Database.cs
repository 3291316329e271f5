// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (DatabaseServices namespace): an in-memory drawing database
// (objects, symbol tables, model space, layers, transactions, extents). Changes apply at once; Abort does not roll back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
#if GSTARCAD
namespace Gssoft.Gscad.DatabaseServices;
#elif ZWCAD
namespace ZwSoft.ZwCAD.DatabaseServices;
#else
namespace Autodesk.AutoCAD.DatabaseServices;
#endif

public enum OpenMode { ForRead = 0, ForWrite = 1 }

public struct ObjectId : IEquatable<ObjectId>
{
    internal readonly DBObject Obj;
    internal ObjectId(DBObject obj) { Obj = obj; }
    public static ObjectId Null => default;
    public bool IsNull => Obj == null;
    public RXClass ObjectClass => Obj == null ? null : new RXClass(Obj.DxfName);
    public DBObject GetObject(OpenMode mode) => GetObject(mode, false, false);
    public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
    {
        if (Obj == null) throw new CadException(ErrorStatus.InvalidInput);
        if (Obj.IsErased && !openErased) throw new CadException(ErrorStatus.WasErased);
        return Obj;
    }
    public bool Equals(ObjectId other) => ReferenceEquals(Obj, other.Obj);
    public override bool Equals(object o) => o is ObjectId id && Equals(id);
    public override int GetHashCode() => Obj?.GetHashCode() ?? 0;
    public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
    public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
    public override string ToString() => "(" + (Obj?.Handle ?? 0) + ")";
}

public class ObjectIdCollection : List<ObjectId>
{
    public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
}

public abstract class DBObject : IDisposable
{
    internal long Handle;
    internal virtual string DxfName => GetType().Name.ToUpperInvariant();
    public Database Database { get; internal set; }
    public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
    public bool IsErased { get; private set; }
    public void UpgradeOpen() { }
    public void Erase() { IsErased = true; }
    public void Dispose() { }
}

public struct Extents3d
{
    public Point3d MinPoint { get; private set; }
    public Point3d MaxPoint { get; private set; }
    public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
    internal static Extents3d Of(IEnumerable<Point3d> pts)
    {
        var l = pts.ToList();
        if (l.Count == 0) throw new CadException(ErrorStatus.InvalidInput);
        return new Extents3d(new Point3d(l.Min(p => p.X), l.Min(p => p.Y), l.Min(p => p.Z)), new Point3d(l.Max(p => p.X), l.Max(p => p.Y), l.Max(p => p.Z)));
    }
    internal IEnumerable<Point3d> Corners()
    {
        yield return MinPoint; yield return new Point3d(MaxPoint.X, MinPoint.Y, MinPoint.Z);
        yield return MaxPoint; yield return new Point3d(MinPoint.X, MaxPoint.Y, MaxPoint.Z);
    }
    public override string ToString() => "(" + MinPoint + "," + MaxPoint + ")";
}

public abstract class Entity : DBObject
{
    public string Layer { get; set; } = "0";
    public int ColorIndex { get; set; } = 256;
    public abstract Extents3d GeometricExtents { get; }
}

/// <summary>Text width estimate: CJK characters one height wide, others 0.6 of the height.</summary>
internal static class TextMetrics
{
    public static double Width(string s, double h) => (s ?? "").Sum(c => c >= 0x2E80 ? h : 0.6 * h);
}

public class DBText : Entity
{
    internal override string DxfName => "TEXT";
    public Point3d Position { get; set; }
    public double Height { get; set; } = 2.5;
    public double Rotation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public string TextString { get; set; } = "";
    public override Extents3d GeometricExtents
    {
        get
        {
            double w = TextMetrics.Width(TextString, Height);
            var rot = Matrix3d.Rotation(Rotation, Normal, Position);
            var p = Position;
            return Extents3d.Of(new[] { p, new Point3d(p.X + w, p.Y, p.Z), new Point3d(p.X + w, p.Y + Height, p.Z), new Point3d(p.X, p.Y + Height, p.Z) }.Select(q => q.TransformBy(rot)));
        }
    }
}

/// <summary>Multiline text; Location is its top-left corner; "\P" breaks lines.</summary>
public class MText : Entity
{
    internal override string DxfName => "MTEXT";
    public Point3d Location { get; set; }
    public double TextHeight { get; set; } = 2.5;
    public double Rotation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public string Contents { get; set; } = "";
    public string Text => (Contents ?? "").Replace("\\P", "\n");
    public double ActualWidth => Text.Split('\n').Max(l => TextMetrics.Width(l, TextHeight));
    public double ActualHeight => TextHeight * (1.67 * Text.Split('\n').Length - 0.67);
    public override Extents3d GeometricExtents
    {
        get
        {
            var p = Location;
            var rot = Matrix3d.Rotation(Rotation, Normal, p);
            return Extents3d.Of(new[] { new Point3d(p.X, p.Y - ActualHeight, p.Z), new Point3d(p.X + ActualWidth, p.Y, p.Z) }.Select(q => q.TransformBy(rot)));
        }
    }
}

public class Polyline : Entity
{
    private readonly List<Point2d> vertices = new List<Point2d>();
    internal override string DxfName => "LWPOLYLINE";
    public bool Closed { get; set; }
    public int NumberOfVertices => vertices.Count;
    public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, pt);
    public override Extents3d GeometricExtents => Extents3d.Of(vertices.Select(v => new Point3d(v.X, v.Y, 0)));
}

public class BlockReference : Entity
{
    internal override string DxfName => "INSERT";
    public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; BlockTableRecord = blockTableRecord; }
    public Point3d Position { get; set; }
    public ObjectId BlockTableRecord { get; set; }
    public double Rotation { get; set; }
    public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
    public Matrix3d BlockTransform =>
        Matrix3d.Displacement(Position - Point3d.Origin) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.Scaling(ScaleFactors.X == 0 ? 1 : ScaleFactors.X, Point3d.Origin);
    public override Extents3d GeometricExtents
    {
        get
        {
            var m = BlockTransform;
            var inner = ((BlockTableRecord)BlockTableRecord.Obj).Entities().Select(e => e.GeometricExtents).ToList();
            if (inner.Count == 0) return new Extents3d(Position, Position);
            return Extents3d.Of(inner.SelectMany(e => e.Corners()).Select(p => p.TransformBy(m)));
        }
    }
}

public abstract class SymbolTableRecord : DBObject
{
    public string Name { get; set; }
}

public abstract class SymbolTable : DBObject, IEnumerable
{
    internal readonly List<SymbolTableRecord> Records = new List<SymbolTableRecord>();
    private SymbolTableRecord Find(string name) => Records.FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
    public bool Has(string name) => Find(name) != null;
    public ObjectId this[string name] => Find(name)?.ObjectId ?? throw new CadException(ErrorStatus.KeyNotFound);
    public ObjectId Add(SymbolTableRecord record)
    {
        if (Has(record.Name)) throw new CadException(ErrorStatus.DuplicateRecordName);
        Database.AddObject(record);
        Records.Add(record);
        return record.ObjectId;
    }
    public IEnumerator GetEnumerator() => Records.Where(r => !r.IsErased).Select(r => r.ObjectId).GetEnumerator();
}

public class BlockTable : SymbolTable { }

public class LayerTable : SymbolTable { }

public class LayerTableRecord : SymbolTableRecord { }

public class BlockTableRecord : SymbolTableRecord, IEnumerable
{
    public static readonly string ModelSpace = "*Model_Space";
    private readonly List<Entity> entities = new List<Entity>();
    internal IEnumerable<Entity> Entities() => entities.Where(e => !e.IsErased);
    public ObjectId AppendEntity(Entity ent)
    {
        Database.AddObject(ent);
        entities.Add(ent);
        return ent.ObjectId;
    }
    public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) =>
        new ObjectIdCollection(Database.Objects.OfType<BlockReference>().Where(b => !b.IsErased && b.BlockTableRecord.Obj == this).Select(b => b.ObjectId).ToArray());
    public IEnumerator<ObjectId> GetEnumerator() => Entities().Select(e => e.ObjectId).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public class ViewTableRecord : SymbolTableRecord
{
    public Point2d CenterPoint { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }
}

public class Database : IDisposable
{
    internal readonly List<DBObject> Objects = new List<DBObject>();
    public Database(bool buildDefaultDrawing, bool noDocument)
    {
        TransactionManager = new TransactionManager();
        var bt = new BlockTable(); BlockTableId = AddObject(bt);
        var lt = new LayerTable(); LayerTableId = AddObject(lt);
        CurrentSpaceId = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
        Clayer = lt.Add(new LayerTableRecord { Name = "0" });
    }
    internal ObjectId AddObject(DBObject obj)
    {
        obj.Database = this; obj.Handle = Objects.Count + 1;
        Objects.Add(obj);
        return obj.ObjectId;
    }
    public string Filename { get; internal set; } = "";
    public ObjectId BlockTableId { get; }
    public ObjectId LayerTableId { get; }
    public ObjectId CurrentSpaceId { get; }
    public ObjectId Clayer { get; set; }
    public TransactionManager TransactionManager { get; }
    public void Dispose() { }
}

public class TransactionManager
{
    public Transaction StartTransaction() => new Transaction();
}

public class Transaction : IDisposable
{
    internal Transaction() { }
    public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode, false, false);
    public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => id.GetObject(mode, openErased, forceOpenOnLockedLayer);
    public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
    public void Commit() { }
    public void Abort() { }
    public void Dispose() { }
}

public class HostApplicationServices
{
    public static Database WorkingDatabase { get; set; }
    public static HostApplicationServices Current { get; } = new HostApplicationServices();
#if GSTARCAD
    public string UserRegistryProductRootKey => @"Software\Gstarsoft\GstarCAD\R25\zh-CN";
#elif ZWCAD
    public string UserRegistryProductRootKey => @"Software\ZWSOFT\ZWCAD\2025\zh-CN";
#else
    public string UserRegistryProductRootKey => @"Software\Autodesk\AutoCAD\R25.0\ACAD-8101:804";
#endif
}

public enum DxfCode { Operator = -4, Start = 0 }

public struct TypedValue
{
    public short TypeCode { get; }
    public object Value { get; }
    public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
}

/// <summary>AutoCAD's ADS entity name (only handed to native calls, which never run here).</summary>
public struct AdsName { }

public class ResultBuffer : IDisposable, IEnumerable
{
    private readonly List<TypedValue> values = new List<TypedValue>();
    public IntPtr UnmanagedObject => IntPtr.Zero;
    public void Add(TypedValue value) => values.Add(value);
    public TypedValue[] AsArray() => values.ToArray();
    /// <summary>No native resbuf exists here: an empty buffer.</summary>
    public static ResultBuffer Create(IntPtr buffer, bool autoFreeIntPtr) => new ResultBuffer();
    public IEnumerator GetEnumerator() => values.GetEnumerator();
    public void Dispose() { }
}
