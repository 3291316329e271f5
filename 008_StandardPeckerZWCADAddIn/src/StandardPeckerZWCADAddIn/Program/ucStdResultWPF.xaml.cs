/*
 * WPF version of the result panel, whose constructor only loads the layout defined in the paired
 * XAML file.
 */
using ZwSoft.ZwCAD.Runtime;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Windows;

namespace StandardPeckerZWCADAddIn.Program
{
    /// <summary>
    /// 检查结果窗体
    /// </summary>
    public partial class ucStdResultWPF: System.Windows.Controls.UserControl
    {       
        public ucStdResultWPF()
        {
            // InitializeComponent is generated from the XAML and must run before any named element
            // is used.
            this.InitializeComponent();
        }
    }
}
