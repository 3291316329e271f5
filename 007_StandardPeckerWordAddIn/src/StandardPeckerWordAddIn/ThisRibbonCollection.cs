namespace StandardPeckerWordAddIn
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal StandardPeckerWordAddIn.StandardRibbon StandardRibbon
        {
            get { return this.GetRibbon<StandardPeckerWordAddIn.StandardRibbon>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
        {
        }
    }
}
