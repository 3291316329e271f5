/*
 * Registers the AutoCAD commands. StdCheck and ZMN both open the standard-check dialog, LawCheck
 * shows a notice, and WebSiteCheck opens the site from the loaded settings.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;

using Lorrazo.StandardPecker.Common;

namespace StandardPeckerCADAddIn
{
    public static class PSetTool
    {
        private static PaletteSet PSet;

        [CommandMethod("StdCheck")]
        public static void StdCheck()
        {
            Main.StdCheck();
        }

        [CommandMethod("ZMN")]
        public static void ZMN()
        {
            Main.StdCheck();
        }

        [CommandMethod("LawCheck")]
        public static void LawCheck()
        {
            Main.MsgLaw();
        }

        [CommandMethod("WebSiteCheck")]
        public static void WebSiteCheck()
        {
            // AppSettings is filled by LoadSettings during Init.Initialize.
            Main.Web(LorrazoGlobal.AppSettings.Site);
        }

        internal static void ShowResult()
        {
            // The using declaration disposes the form once the modal dialog closes.
            using var frmResult = new StandardPeckerCADAddIn.Program.FrmResult();
            frmResult.ShowDialog();
        }
    }
}
