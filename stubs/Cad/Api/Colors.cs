// Stand-in for the GstarCAD/AutoCAD/ZWCAD managed API (Colors namespace): an ACI colour.
#if GSTARCAD
namespace Gssoft.Gscad.Colors;
#elif ZWCAD
namespace ZwSoft.ZwCAD.Colors;
#else
namespace Autodesk.AutoCAD.Colors;
#endif

public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByAci = 195 }

public class Color
{
    public short ColorIndex { get; private set; }
    public static Color FromColorIndex(ColorMethod method, short index) => new Color { ColorIndex = index };
}
