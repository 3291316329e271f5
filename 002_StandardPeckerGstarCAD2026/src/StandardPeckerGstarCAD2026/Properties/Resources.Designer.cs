// Properties/Resources.resx 的强类型访问
namespace StandardPeckerGstarCAD2026.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("StandardPeckerGstarCAD2026.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap unknown => (System.Drawing.Bitmap)ResourceManager.GetObject("unknown");
        internal static System.Drawing.Bitmap right => (System.Drawing.Bitmap)ResourceManager.GetObject("right");
        internal static System.Drawing.Bitmap alert => (System.Drawing.Bitmap)ResourceManager.GetObject("alert");
        internal static System.Drawing.Bitmap err21 => (System.Drawing.Bitmap)ResourceManager.GetObject("err21");
        internal static System.Drawing.Bitmap err3 => (System.Drawing.Bitmap)ResourceManager.GetObject("err3");
    }
}
