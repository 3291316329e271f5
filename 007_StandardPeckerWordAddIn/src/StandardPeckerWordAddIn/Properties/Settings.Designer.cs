namespace StandardPeckerWordAddIn.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.3.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default => defaultInstance;

        public Settings()
        {
        }

        private static Settings defaultInstance = (Settings) Synchronized(new Settings());
    }
}
