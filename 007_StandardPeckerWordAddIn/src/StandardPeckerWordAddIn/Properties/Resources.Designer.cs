namespace StandardPeckerWordAddIn.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    ResourceManager manager = new ResourceManager("StandardPeckerWordAddIn.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap alert
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(~943719734 ^ -943726773), resourceCulture)));
            }
        }

        internal static Bitmap elipsis
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(1824372682 ^ 1824363098), resourceCulture)));
            }
        }

        internal static Bitmap err
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(unchecked (-308795453 - -1599247284) ^ 1290444501), resourceCulture)));
            }
        }

        internal static Bitmap err1
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(-1023316486 ^ -253140563 ^ 870853115), resourceCulture)));
            }
        }

        internal static Bitmap err2
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(-1274028508 ^ -1274020964), resourceCulture)));
            }
        }

        internal static Bitmap info
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(unchecked (-(-394132775)) ^ 394133269), resourceCulture)));
            }
        }


        internal static Bitmap qrcode
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(unchecked (555760222 - -1695199934) ^ -2044016424), resourceCulture)));
            }
        }

        internal static Bitmap QRCODE2
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(1299701712 ^ 1299708420), resourceCulture)));
            }
        }

        internal static Bitmap red_triangle
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(1741587335 ^ 1741596257), resourceCulture)));
            }
        }

        internal static Bitmap right
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(-1660242906 ^ -1660251612), resourceCulture)));
            }
        }

        internal static Bitmap right1
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(unchecked (-1455982512 - -1242805200) ^ -213186000), resourceCulture)));
            }
        }

        internal static Bitmap unknown
        {
            get
            {
                return ((Bitmap) (ResourceManager.GetObject(StringTable.Get(unchecked (1089996086 - 902928966) ^ 187059408), resourceCulture)));
            }
        }


        internal static Bitmap 企业标准查询 =>
            (Bitmap) ResourceManager.GetObject(StringTable.Get(-578387969 ^ -578397747), resourceCulture);


        internal static Bitmap 企业标准查询2 =>
            (Bitmap) ResourceManager.GetObject(StringTable.Get(-401357777 ^ -401350035), resourceCulture);

        internal static Bitmap 企业标准查询Y =>
            (Bitmap) ResourceManager.GetObject(StringTable.Get(-1127573831 ^ -1127567123), resourceCulture);

        internal static Bitmap 文本查找 =>
            (Bitmap) ResourceManager.GetObject(StringTable.Get(-2121561043 << 6 ^ 1659055398), resourceCulture);

        internal static Bitmap 查询文档 =>
            (Bitmap) ResourceManager.GetObject(StringTable.Get(1952332261 ^ 1952325527), resourceCulture);
    }
}
