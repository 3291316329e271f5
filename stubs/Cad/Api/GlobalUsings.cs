// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API: the host namespaces every stand-in file sees, picked by the host define.
#if GSTARCAD
global using Gssoft.Gscad.ApplicationServices;
global using Gssoft.Gscad.DatabaseServices;
global using Gssoft.Gscad.EditorInput;
global using Gssoft.Gscad.Geometry;
global using Gssoft.Gscad.Runtime;
global using CoreApp = Gssoft.Gscad.ApplicationServices.Core.Application;
global using CadException = Gssoft.Gscad.Runtime.Exception;
#elif ZWCAD
global using ZwSoft.ZwCAD.ApplicationServices;
global using ZwSoft.ZwCAD.DatabaseServices;
global using ZwSoft.ZwCAD.EditorInput;
global using ZwSoft.ZwCAD.Geometry;
global using ZwSoft.ZwCAD.Runtime;
global using CoreApp = ZwSoft.ZwCAD.ApplicationServices.Core.Application;
global using CadException = ZwSoft.ZwCAD.Runtime.Exception;
#else
global using Autodesk.AutoCAD.ApplicationServices;
global using Autodesk.AutoCAD.DatabaseServices;
global using Autodesk.AutoCAD.EditorInput;
global using Autodesk.AutoCAD.Geometry;
global using Autodesk.AutoCAD.Runtime;
global using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
global using CadException = Autodesk.AutoCAD.Runtime.Exception;
#endif
#if GSTARCAD
global using DbSymbolTable = Gssoft.Gscad.DatabaseServices.SymbolTable;
#elif ZWCAD
global using DbSymbolTable = ZwSoft.ZwCAD.DatabaseServices.SymbolTable;
#else
global using DbSymbolTable = Autodesk.AutoCAD.DatabaseServices.SymbolTable;
#endif
