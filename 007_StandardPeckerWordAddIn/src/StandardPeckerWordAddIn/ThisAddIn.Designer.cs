namespace StandardPeckerWordAddIn
{
    using Microsoft.Office.Tools.Word;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;

    [DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
    internal sealed class Globals
    {
        private static ThisAddIn _ThisAddIn;
        private static ApplicationFactory _factory;
        private static ThisRibbonCollection _ThisRibbonCollection;


        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                if (_ThisAddIn == null)
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        internal static ApplicationFactory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if (_factory == null)
                {
                    _factory = value;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if (_ThisRibbonCollection == null)
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
