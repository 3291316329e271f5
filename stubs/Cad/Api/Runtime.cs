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
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class CommandMethodAttribute : Attribute
{
    public string GlobalName { get; }
    public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
}

public enum ErrorStatus { KeyNotFound = 3, WasErased = 84, DuplicateRecordName = 113, InvalidInput = 5 }

/// <summary>The host's own exception (makes unqualified Exception ambiguous beside System, as in the real API).</summary>
public class Exception : System.Exception
{
    public Exception(ErrorStatus status) : base("e" + status) { }
}

public class RXClass
{
    public string DxfName { get; }
    public RXClass(string dxfName) { DxfName = dxfName; }
}
