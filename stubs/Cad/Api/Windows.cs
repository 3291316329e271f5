// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (Windows namespace): the palette set the plug-ins keep a field of.
#if GSTARCAD
namespace Gssoft.Gscad.Windows;
#elif ZWCAD
namespace ZwSoft.ZwCAD.Windows;
#else
namespace Autodesk.AutoCAD.Windows;
#endif

public class PaletteSet { }
