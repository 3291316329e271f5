// Stands in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon): tabs, groups and buttons the host lists and clicks by label.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType { Office = 1 }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        internal RibbonControlEventArgs() { }
    }

    public interface IRibbonExtension { }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
    }

    public class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonControl : RibbonComponent { }

    public class RibbonButton : RibbonControl
    {
        public Core.RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        internal virtual void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public class RibbonToggleButton : RibbonButton
    {
        public bool Checked { get; set; }
        internal override void PerformClick() { Checked = !Checked; base.PerformClick(); }
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }
        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }

        /// <summary>The buttons the user sees: visible ones in visible groups.</summary>
        internal IEnumerable<Tuple<RibbonGroup, RibbonButton>> Shown() =>
            from t in Tabs where t.Visible from g in t.Groups where g.Visible
            from b in g.Items.OfType<RibbonButton>() where b.Visible select Tuple.Create(g, b);
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        public T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();
    }
}
