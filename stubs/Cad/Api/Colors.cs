// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (Colors namespace): the namespace the ZWCAD plug-in imports.
#if GSTARCAD
namespace Gssoft.Gscad.Colors;
#elif ZWCAD
namespace ZwSoft.ZwCAD.Colors;
#else
namespace Autodesk.AutoCAD.Colors;
#endif

public class Color { }
