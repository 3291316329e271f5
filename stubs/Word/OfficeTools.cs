// Stands in for Office core (Microsoft.Office.Core) and the VSTO runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Word,
// Microsoft.VisualStudio.Tools.Applications.Runtime): the add-in base class, the factories and the task panes
// (a task pane shows as a window of its own).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeLarge = 1 }
    public enum MsoCTPDockPosition { msoCTPDockPositionBottom = 3 }
    public enum MsoCTPDockPositionRestrict { msoCTPDockPositionRestrictNoChange = 1 }
    public interface CustomTaskPane { }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }

    public interface IHostItemProvider { }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object component);
        void StartCaching(object component, string name);
        void StopCaching(object component, string name);
        bool IsCached(object component, string name);
        bool NeedsFill(object component, string name);
    }
}

namespace Microsoft.Office.Tools
{
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() => ribbonFactory;

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider,
            string primaryCookie, string identifier, object containerComponent) => new CustomTaskPaneCollection();

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider,
            string primaryCookie, string identifier, object containerComponent) => new SmartTagCollection();
    }

    /// <summary>The base of ThisAddIn; the host drives it as VSTO does (see WordHost.Program).</summary>
    public abstract class AddInBase
    {
        private readonly Factory factory;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected ICachedDataProvider DataHost => null;

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { OnStartup(); }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { }

        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)(object)((Word.ApplicationFactory)factory).Application;

        /// <summary>VSTO's default: one instance of every Ribbon (Visual Designer) class in the add-in's assembly.</summary>
        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IRibbonExtension)Activator.CreateInstance(t)).ToArray();
        }

        internal void Load()
        {
            Initialize();
            foreach (var ribbon in CreateRibbonObjects()) factory.GetRibbonFactory().Ribbons.Add((RibbonBase)ribbon);
            InitializeDataBindings();
            FinishInitialization();
        }

        internal void Unload() => OnShutdown();
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    public class CustomTaskPaneCollection : IDisposable
    {
        internal static readonly System.Collections.Generic.List<CustomTaskPane> All = new System.Collections.Generic.List<CustomTaskPane>();
        public void BeginInit() { }
        public void EndInit() { }

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            All.Add(pane);
            return pane;
        }

        public void Dispose()
        {
            foreach (var pane in All) pane.Window.Dispose();
            All.Clear();
        }
    }

    /// <summary>A task pane: its user control in a window of its own.</summary>
    public class CustomTaskPane
    {
        internal readonly Form Window;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Window = new Form { Text = title, Size = new Size(1100, 350), StartPosition = FormStartPosition.Manual, Location = new Point(0, 400) };
            control.Dock = DockStyle.Fill;
            Window.Controls.Add(control);
            Window.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Window.Hide(); } };
        }

        public UserControl Control { get; }
        public Core.MsoCTPDockPosition DockPosition { get; set; }
        public Core.MsoCTPDockPositionRestrict DockPositionRestrict { get; set; }
        public int Height { get { return Window.Height; } set { Window.Height = value; } }

        public bool Visible
        {
            get { return Window.Visible; }
            set { if (value) Window.Show(); else Window.Hide(); }
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory : Factory
    {
        internal ApplicationFactory(Interop.Word.Application application) { Application = application; }
        internal Interop.Word.Application Application { get; }
    }
}
