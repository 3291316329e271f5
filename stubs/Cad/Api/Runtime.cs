// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (Runtime namespace): plug-in entry, command attribute, host exception.
using System;
#if GSTARCAD
namespace Gssoft.Gscad.Runtime;
#elif ZWCAD
namespace ZwSoft.ZwCAD.Runtime;
#else
namespace Autodesk.AutoCAD.Runtime;
#endif

public interface IExtensionApplication
{
    void Initialize();
    void Terminate();
}

[Flags]
public enum CommandFlags { Modal = 0, Transparent = 1, UsePickSet = 2, Redraw = 4, Session = 0x200000 }

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class CommandMethodAttribute : Attribute
{
    public string GlobalName { get; }
    public string GroupName { get; }
    public CommandFlags Flags { get; }
    public CommandMethodAttribute(string globalName) : this(null, globalName, CommandFlags.Modal) { }
    public CommandMethodAttribute(string globalName, CommandFlags flags) : this(null, globalName, flags) { }
    public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
    {
        GroupName = groupName; GlobalName = globalName; Flags = flags;
    }
}

public enum ErrorStatus { OK = 0, KeyNotFound = 3, WasErased = 84, DuplicateRecordName = 113, InvalidInput = 5 }

/// <summary>The host's own exception (makes unqualified Exception ambiguous beside System, as in the real API).</summary>
public class Exception : System.Exception
{
    public ErrorStatus ErrorStatus { get; }
    public Exception(ErrorStatus status) : base("e" + status) { ErrorStatus = status; }
}

public class RXClass
{
    public string Name { get; }
    public string DxfName { get; }
    public RXClass(string name, string dxfName) { Name = name; DxfName = dxfName; }
}
