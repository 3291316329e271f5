// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (ApplicationServices.Core namespace): document manager and
// system variables (a table of plain values; setting one raises SystemVariableChanged).
using System;
using System.Collections.Generic;
#if GSTARCAD
namespace Gssoft.Gscad.ApplicationServices.Core;
#elif ZWCAD
namespace ZwSoft.ZwCAD.ApplicationServices.Core;
#else
namespace Autodesk.AutoCAD.ApplicationServices.Core;
#endif

public static partial class Application
{
    private static readonly Dictionary<string, object> sysvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
    {
        ["ACADVER"] = "25.0s", ["SITENAME"] = "", ["TRUSTEDPATHS"] = "", ["SUPPORTPATH"] = "", ["MENUNAME"] = "",
        ["ROAMABLEROOTPREFIX"] = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ["CLAYER"] = "0",
    };
    public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    public static event SystemVariableChangedEventHandler SystemVariableChanged;
    public static object GetSystemVariable(string name) => sysvars.TryGetValue(name, out var v) ? v : null;
    public static void SetSystemVariable(string name, object value)
    {
        sysvars[name] = value;
        SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name));
    }
}
