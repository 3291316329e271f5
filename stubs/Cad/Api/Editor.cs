// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (EditorInput namespace): the editor of a document
// (selection of everything in model space, the current view the zoom sets, messages to the console).
using System;
using System.Collections.Generic;
using System.Linq;
#if GSTARCAD
namespace Gssoft.Gscad.EditorInput;
#elif ZWCAD
namespace ZwSoft.ZwCAD.EditorInput;
#else
namespace Autodesk.AutoCAD.EditorInput;
#endif

public class SelectionSet
{
    private readonly ObjectId[] ids;
    internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
    public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
}

public class PromptSelectionResult
{
    internal PromptSelectionResult(ObjectId[] ids) { Value = ids.Length > 0 ? new SelectionSet(ids) : null; }
    public SelectionSet Value { get; }
}

public class SelectionFilter
{
    internal readonly TypedValue[] Values;
    public SelectionFilter(TypedValue[] values) { Values = values; }
}

public class PromptSelectionOptions
{
    public string MessageForAdding { get; set; }
}

public class Editor
{
    private ViewTableRecord view = new ViewTableRecord { CenterPoint = new Point2d(0, 0), Width = 1000, Height = 600 };
    internal Editor(Document document) { Document = document; }
    public Document Document { get; }
    public PromptSelectionResult SelectAll() => SelectAll(null);
    /// <summary>Everything in model space; a filter keeps the entity types (DXF code 0) it names.</summary>
    public PromptSelectionResult SelectAll(SelectionFilter filter)
    {
        var space = (BlockTableRecord)Document.Database.CurrentSpaceId.GetObject(OpenMode.ForRead);
        var types = filter?.Values.Where(v => v.TypeCode == 0).Select(v => v.Value as string).ToList();
        return new PromptSelectionResult(space.Cast<ObjectId>()
            .Where(id => types == null || types.Count == 0 || types.Contains(id.ObjectClass.DxfName, StringComparer.OrdinalIgnoreCase)).ToArray());
    }
    /// <summary>No one picks here: the prompt is written and the whole filtered model space is taken.</summary>
    public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
    {
        WriteMessage(options?.MessageForAdding ?? "");
        return SelectAll(filter);
    }
    public ViewTableRecord GetCurrentView() => new ViewTableRecord { CenterPoint = view.CenterPoint, Width = view.Width, Height = view.Height };
    public void SetCurrentView(ViewTableRecord value)
    {
        view = new ViewTableRecord { CenterPoint = value.CenterPoint, Width = value.Width, Height = value.Height };
        Console.WriteLine($"[view] center {value.CenterPoint} width {value.Width:0.##} height {value.Height:0.##}");
    }
    public void Regen() { }
    public void WriteMessage(string message) => Console.Write(message);
}
