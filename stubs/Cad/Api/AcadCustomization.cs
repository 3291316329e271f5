// Stand-in for AutoCAD's customization API (AcCui.dll, Autodesk.AutoCAD.Customization): a CUI file holding one menu
// group with its macros, pull-down menus and toolbars, saved to and read from a small XML file; the main menu's
// PartialCuiFiles are the partial menus the application has loaded.
#if AUTOCAD
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.AutoCAD.Customization
{
    public enum ToolbarOrient { floating }

    public enum ToolbarVisible { show }

    public class CustomizationSection
    {
        public CustomizationSection() { MenuGroup = new MenuGroup(this, ""); }

        public CustomizationSection(string fileName) : this()
        {
            CUIFileName = Path.GetFullPath(fileName);
            if (!File.Exists(CUIFileName)) return;
            var root = XElement.Load(CUIFileName);
            MenuGroupName = (string)root.Attribute("Name");
            foreach (var m in root.Elements("Macro"))
                new MenuMacro(MenuGroup.FindMacroGroup(MenuGroup.Name) ?? new MacroGroup(MenuGroup.Name, MenuGroup), (string)m.Attribute("Name"), (string)m.Attribute("Command"), (string)m.Attribute("Id"))
                { macro = { HelpString = (string)m.Attribute("Help") } };
            foreach (var p in root.Elements("PopMenu"))
            {
                var pop = new PopMenu((string)p.Attribute("Name"), new StringCollection(), (string)p.Attribute("Id"), MenuGroup);
                foreach (var i in p.Elements("Item")) new PopMenuItem(pop, pop.PopMenuItems.Count) { Name = (string)i.Attribute("Name"), MacroID = (string)i.Attribute("MacroID") };
            }
            foreach (var t in root.Elements("Toolbar"))
            {
                var bar = new Toolbar((string)t.Attribute("Name"), MenuGroup);
                foreach (var b in t.Elements("Button")) new ToolbarButton((string)b.Attribute("MacroID"), (string)b.Attribute("Name"), bar, bar.ToolbarItems.Count);
            }
            IsModified = false;
        }

        public string MenuGroupName { get => MenuGroup.Name; set { MenuGroup.Name = value; IsModified = true; } }
        public MenuGroup MenuGroup { get; }
        public bool IsModified { get; internal set; }
        public string CUIFileName { get; private set; }
        public string CUIFileBaseName => Path.GetFileNameWithoutExtension(CUIFileName);

        /// <summary>On the main menu: the files of the loaded partial menus.</summary>
        public List<string> PartialCuiFiles =>
            Path.GetFileName(CUIFileName ?? "") == CoreApp.GetSystemVariable("MENUNAME") + ".cuix"
                ? ApplicationServices.Application.PartialMenus.Select(m => m.CUIFileName).ToList() : new List<string>();

        public bool SaveAs(string fileName)
        {
            CUIFileName = Path.GetFullPath(fileName);
            return Save();
        }

        public bool Save()
        {
            new XElement("MenuGroup", new XAttribute("Name", MenuGroup.Name ?? ""),
                MenuGroup.MacroGroups.SelectMany(g => g.MenuMacros).Select(m => new XElement("Macro", new XAttribute("Id", m.ElementID),
                    new XAttribute("Name", m.macro.Name), new XAttribute("Command", m.macro.Command), new XAttribute("Help", m.macro.HelpString ?? ""))),
                MenuGroup.PopMenus.Select(p => new XElement("PopMenu", new XAttribute("Name", p.Name), new XAttribute("Id", p.ElementID ?? ""),
                    p.PopMenuItems.Select(i => new XElement("Item", new XAttribute("Name", i.Name ?? ""), new XAttribute("MacroID", i.MacroID ?? ""))))),
                MenuGroup.Toolbars.Select(t => new XElement("Toolbar", new XAttribute("Name", t.Name),
                    t.ToolbarItems.Select(b => new XElement("Button", new XAttribute("Name", b.Name ?? ""), new XAttribute("MacroID", b.MacroID ?? "")))))
            ).Save(CUIFileName);
            IsModified = false;
            return true;
        }
    }

    public class NamedList<T> : List<T>
    {
        private readonly Func<T, string> name;
        internal NamedList(Func<T, string> name) { this.name = name; }
        public bool IsNameFree(string n) => !this.Any(x => name(x) == n);
    }

    public class MenuGroup
    {
        internal readonly CustomizationSection Section;
        internal MenuGroup(CustomizationSection section, string name) { Section = section; Name = name; }
        public string Name { get; set; }
        public List<MacroGroup> MacroGroups { get; } = new List<MacroGroup>();
        public NamedList<PopMenu> PopMenus { get; } = new NamedList<PopMenu>(p => p.Name);
        public NamedList<Toolbar> Toolbars { get; } = new NamedList<Toolbar>(t => t.Name);
        public MacroGroup FindMacroGroup(string name) => MacroGroups.FirstOrDefault(g => g.Name == name);
        internal MenuMacro FindMacro(string id) => MacroGroups.SelectMany(g => g.MenuMacros).FirstOrDefault(m => m.ElementID == id);
    }

    public class MacroGroup
    {
        public MacroGroup(string name, MenuGroup owner) { Name = name; Owner = owner; owner.MacroGroups.Add(this); owner.Section.IsModified = true; }
        public string Name { get; }
        internal MenuGroup Owner { get; }
        public List<MenuMacro> MenuMacros { get; } = new List<MenuMacro>();
    }

    public class Macro
    {
        public string Name { get; set; }
        public string Command { get; set; }
        public string HelpString { get; set; }
        public string SmallImage { get; set; }
        public string LargeImage { get; set; }
    }

    public class MenuMacro
    {
        public MenuMacro(MacroGroup owner, string name, string command, string tag)
        {
            ElementID = tag;
            macro = new Macro { Name = name, Command = command };
            owner.MenuMacros.Add(this);
            owner.Owner.Section.IsModified = true;
        }
        public string ElementID { get; }
        public Macro macro { get; }
    }

    public class PopMenu
    {
        public PopMenu(string name, StringCollection aliasList, string elementId, MenuGroup owner)
        {
            Name = name; ElementID = elementId; Owner = owner;
            owner.PopMenus.Add(this);
            owner.Section.IsModified = true;
        }
        public string Name { get; set; }
        public string ElementID { get; }
        internal MenuGroup Owner { get; }
        public List<PopMenuItem> PopMenuItems { get; } = new List<PopMenuItem>();
    }

    public class PopMenuItem
    {
        public PopMenuItem(PopMenu owner, int index)
        {
            owner.PopMenuItems.Insert(Math.Min(Math.Max(index, 0), owner.PopMenuItems.Count), this);
            owner.Owner.Section.IsModified = true;
        }
        public string Name { get; set; }
        public string MacroID { get; set; }
    }

    public class Toolbar
    {
        public Toolbar(string name, MenuGroup owner) { Name = name; owner.Toolbars.Add(this); owner.Section.IsModified = true; }
        public string Name { get; }
        public ToolbarOrient ToolbarOrient { get; set; }
        public ToolbarVisible ToolbarVisible { get; set; }
        public List<ToolbarButton> ToolbarItems { get; } = new List<ToolbarButton>();
    }

    public class ToolbarButton
    {
        public ToolbarButton(string macroId, string name, Toolbar owner, int index)
        {
            MacroID = macroId; Name = name;
            owner.ToolbarItems.Insert(Math.Min(Math.Max(index, 0), owner.ToolbarItems.Count), this);
        }
        public string Name { get; }
        public string MacroID { get; }
    }
}
#endif
