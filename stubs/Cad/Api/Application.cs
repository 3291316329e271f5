// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (ApplicationServices namespace): the application, documents,
// document lock, system variables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
#if GSTARCAD
namespace Gssoft.Gscad.ApplicationServices;
#elif ZWCAD
namespace ZwSoft.ZwCAD.ApplicationServices;
#else
namespace Autodesk.AutoCAD.ApplicationServices;
#endif

public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

public class SystemVariableChangedEventArgs : EventArgs
{
    public string Name { get; }
    public SystemVariableChangedEventArgs(string name) { Name = name; }
}

/// <summary>The application object of the acmgd-style assembly; it forwards to Core.Application.</summary>
public static partial class Application
{
    public static DocumentCollection DocumentManager => CoreApp.DocumentManager;
    public static event SystemVariableChangedEventHandler SystemVariableChanged
    {
        add => CoreApp.SystemVariableChanged += value;
        remove => CoreApp.SystemVariableChanged -= value;
    }
    public static object GetSystemVariable(string name) => CoreApp.GetSystemVariable(name);
    public static void SetSystemVariable(string name, object value) => CoreApp.SetSystemVariable(name, value);
}

public class DocumentCollection : IEnumerable
{
    private readonly List<Document> documents = new List<Document>();
    public Document MdiActiveDocument { get; set; }
    /// <summary>Opens a drawing file (plain text, see Host/DrawingFile.cs) and makes it the active document.</summary>
    public Document Open(string fileName)
    {
        var doc = new Document(DrawingFile.Load(fileName));
        documents.Add(doc);
        MdiActiveDocument = doc;
        HostApplicationServices.WorkingDatabase = doc.Database;
        return doc;
    }
    public IEnumerator GetEnumerator() => documents.GetEnumerator();
}

public partial class Document
{
    internal Document(Database db) { Database = db; Editor = new Editor(this); }
    public Database Database { get; }
    public Editor Editor { get; }
    public string Name => Database.Filename;
    public DocumentLock LockDocument() => new DocumentLock();
}

public class DocumentLock : IDisposable
{
    public void Dispose() { }
}
