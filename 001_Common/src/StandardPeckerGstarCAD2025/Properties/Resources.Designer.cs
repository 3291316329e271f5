// Properties/Resources.resx 的强类型访问
namespace StandardPeckerGstarCAD2025.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("StandardPeckerGstarCAD2025.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap unknown => (System.Drawing.Bitmap)ResourceManager.GetObject("unknown");
        internal static System.Drawing.Bitmap right => (System.Drawing.Bitmap)ResourceManager.GetObject("right");
        internal static System.Drawing.Bitmap alert => (System.Drawing.Bitmap)ResourceManager.GetObject("alert");
        internal static System.Drawing.Bitmap ErrorIconSmallAlt => (System.Drawing.Bitmap)ResourceManager.GetObject("ErrorIconSmallAlt");
        internal static System.Drawing.Bitmap ErrorIconLarge => (System.Drawing.Bitmap)ResourceManager.GetObject("ErrorIconLarge");
    }
}
