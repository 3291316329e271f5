// Stand-in for AutoCAD's ribbon (AdWindows.dll, Autodesk.Windows): the ribbon of the application with its tabs,
// panels and buttons; a tab added is listed on the console.
#if AUTOCAD
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        /// <summary>The ribbon exists from the host's start here.</summary>
        public static RibbonControl Ribbon { get; set; } = new RibbonControl();
    }

    public class RibbonTabCollection : Collection<RibbonTab>
    {
        protected override void InsertItem(int index, RibbonTab item)
        {
            base.InsertItem(index, item);
            Console.WriteLine($"[ribbon] {item.Title}: " + string.Join(" | ", item.Panels.Select(p =>
                p.Source?.Title + " (" + string.Join(", ", p.Source?.Items.OfType<RibbonButton>().Select(b => b.Text + " " + b.CommandParameter?.ToString().Trim()) ?? new string[0]) + ")")));
        }
    }

    public class RibbonControl
    {
        public RibbonTabCollection Tabs { get; } = new RibbonTabCollection();
        public RibbonTab FindTab(string id) => Tabs.FirstOrDefault(t => t.Id == id);
    }

    public class RibbonTab
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public Collection<RibbonPanel> Panels { get; } = new Collection<RibbonPanel>();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }

    public class RibbonPanelSource
    {
        public string Title { get; set; }
        public Collection<RibbonItem> Items { get; } = new Collection<RibbonItem>();
    }

    public class RibbonItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public object CommandParameter { get; set; }
        public ICommand CommandHandler { get; set; }
    }
}
#endif
