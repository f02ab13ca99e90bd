// Stand-in for the Infragistics toolbars manager (Infragistics.Win.UltraWinToolbars): its tools, ribbon
// tabs and groups and application menu become a WinForms menu strip and a tab of tool strips; clicks and
// value changes raise ToolClick and ToolValueChanged with the tool's key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum DropDownArrowStyle { Default, Standard }
    public enum RibbonToolSize { Default, Large }
    public enum StateButtonToolbarDisplayStyle { Default, Glyph }

    public class ToolClickEventArgs : EventArgs
    {
        internal ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }

    public class ToolEventArgs : EventArgs
    {
        internal ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }

    public class ToolDropdownEventArgs : EventArgs
    {
        internal ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public class AppearancesHolder { public Appearance Appearance { get; set; } }

    /// <summary>Settings shared by every place a tool shows (they belong to the root tool of the key).</summary>
    public class SharedProps
    {
        internal ToolBase Owner;
        string caption, toolTip;
        bool enabled = true;
        public string Caption { get => caption; set { caption = value; Owner.Manager?.Refresh(); } }
        public string ToolTipText { get => toolTip; set { toolTip = value; Owner.Manager?.Refresh(); } }
        public bool Enabled { get => enabled; set { enabled = value; Owner.Manager?.Refresh(); } }
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
    }

    /// <summary>Settings of one place a tool shows.</summary>
    public class InstanceProps
    {
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
        public int Width { get; set; }
    }

    /// <summary>A tool. The manager's Tools hold the root tool of each key; groups and menu areas hold
    /// instances of it, which share its SharedProps and state.</summary>
    public abstract class ToolBase
    {
        SharedProps shared;
        protected ToolBase(string key) { Key = key; shared = new SharedProps { Owner = this }; }
        public string Key { get; }
        public object Tag { get; set; }
        public InstanceProps InstanceProps { get; private set; } = new InstanceProps();
        public SharedProps SharedProps => Root.shared;
        public SharedProps SharedPropsInternal => SharedProps;
        public event ToolClickEventHandler ToolClick;

        internal ToolBase root;
        internal UltraToolbarsManager manager;
        internal ToolBase Root => root ?? (manager?.Tools.Items.FirstOrDefault(t => t.Key == Key && t != this) is ToolBase r ? (root = r) : this);
        internal UltraToolbarsManager Manager => manager ?? root?.manager;

        internal ToolBase NewInstance()
        {
            var t = (ToolBase)MemberwiseClone();
            t.root = this;
            t.InstanceProps = new InstanceProps();
            return t;
        }

        internal void OnClick()
        {
            var r = Root;
            r.ToolClick?.Invoke(r, new ToolClickEventArgs(r));
            r.Manager?.OnToolClick(r);
        }

        internal Image Image(bool large) => (large ? SharedProps.AppearancesLarge.Appearance ?? SharedProps.AppearancesSmall.Appearance
            : SharedProps.AppearancesSmall.Appearance ?? SharedProps.AppearancesLarge.Appearance)?.Image as Image;

        /// <summary>The WinForms item that shows this tool in a strip or menu.</summary>
        internal virtual ToolStripItem CreateItem(bool large)
        {
            var b = new ToolStripButton(SharedProps.Caption ?? Key, Image(large), (s, e) => OnClick());
            if (large) { b.TextImageRelation = TextImageRelation.ImageAboveText; b.ImageScaling = ToolStripItemImageScaling.None; }
            return b;
        }
    }

    public class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem(bool large) => new ToolStripLabel(SharedProps.Caption ?? Key, Image(false));
    }

    public class StateButtonTool : ToolBase
    {
        /// <summary>
        /// The option set key is ignored in this stub, so checking one button never unchecks
        /// another; in the real toolbars manager, state buttons that share an option set act as a
        /// group where checking one unchecks the rest.
        /// </summary>
        public StateButtonTool(string key, string optionSetKey) : base(key) { }
        bool isChecked;
        public bool Checked
        {
            get => ((StateButtonTool)Root).isChecked;
            set
            {
                var r = (StateButtonTool)Root;
                if (r.isChecked == value) return;
                r.isChecked = value;
                r.Manager?.Refresh();
                r.Manager?.OnToolValueChanged(r);
            }
        }
        public StateButtonToolbarDisplayStyle ToolbarDisplayStyle { get; set; }
        internal override ToolStripItem CreateItem(bool large)
        {
            var b = new ToolStripButton(SharedProps.Caption ?? Key, Image(large)) { CheckOnClick = false, Checked = Checked };
            b.Click += (s, e) => { Checked = !Checked; OnClick(); };
            return b;
        }
    }

    /// <summary>A drop-down list of values; the chosen item is shared by all its instances.</summary>
    public class ComboBoxTool : ToolBase
    {
        public ComboBoxTool(string key) : base(key) { }
        ValueList valueList = new ValueList();
        int selectedIndex = -1;
        ComboBoxTool R => (ComboBoxTool)Root;
        public ValueList ValueList { get => R.valueList; set { R.valueList = value ?? new ValueList(); R.selectedIndex = -1; Manager?.Refresh(); } }
        public int SelectedIndex
        {
            get => R.selectedIndex;
            set
            {
                if (value < -1 || value >= R.valueList.ValueListItems.Count) value = -1;
                if (R.selectedIndex == value) return;
                R.selectedIndex = value;
                Manager?.Refresh();
                Manager?.OnToolValueChanged(R);
            }
        }
        public object SelectedItem
        {
            get => SelectedIndex < 0 ? null : R.valueList.ValueListItems[SelectedIndex];
            set => SelectedIndex = value is ValueListItem i ? R.valueList.ValueListItems.IndexOf(i) : -1;
        }
        public object Value => (SelectedItem as ValueListItem)?.DataValue;

        internal override ToolStripItem CreateItem(bool large)
        {
            var c = new ToolStripComboBox(Key) { DropDownStyle = ComboBoxStyle.DropDownList, ToolTipText = SharedProps.Caption };
            c.ComboBox.Width = InstanceProps.Width > 0 ? InstanceProps.Width : 120;
            foreach (var i in ValueList.ValueListItems) c.Items.Add(i.DisplayText ?? "");
            c.SelectedIndex = SelectedIndex;
            c.SelectedIndexChanged += (s, e) => { if (Manager?.Building == false) SelectedIndex = c.SelectedIndex; };
            return c;
        }
    }

    /// <summary>A button that drops down a control of the form (named by ControlName).</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }
        public string ControlName { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        internal ToolStripDropDown dropDown;

        public void ClosePopup() => ((PopupControlContainerTool)Root).dropDown?.Close();

        internal override ToolStripItem CreateItem(bool large)
        {
            var b = new ToolStripDropDownButton(SharedProps.Caption ?? Key, Image(large));
            if (large) { b.TextImageRelation = TextImageRelation.ImageAboveText; b.ImageScaling = ToolStripItemImageScaling.None; }
            var r = (PopupControlContainerTool)Root;
            Control c = r.dropDown == null ? Manager?.FindControl(r.ControlName) : null;
            if (c != null)
            {
                c.Parent?.Controls.Remove(c);
                c.Visible = true;
                r.dropDown = new ToolStripDropDown();
                r.dropDown.Items.Add(new ToolStripControlHost(c) { AutoSize = true });
            }
            if (r.dropDown != null)
            {
                b.DropDown = r.dropDown;
                b.DropDownOpened += (s, e) => Manager?.OnDropdown(r, true);
                b.DropDownClosed += (s, e) => Manager?.OnDropdown(r, false);
            }
            return b;
        }
    }

    /// <summary>Tool instances of a group or menu area.</summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        internal readonly List<ToolBase> Items = new List<ToolBase>();
        internal UltraToolbarsManager Manager;
        public int Count => Items.Count;
        public void AddRange(ToolBase[] tools) { Items.AddRange(tools); Manager?.Refresh(); }
        public ToolBase AddTool(string key) => InsertTool(Items.Count, key);
        public ToolBase InsertTool(int index, string key)
        {
            var t = Manager.Tools[key].NewInstance();
            Items.Insert(Math.Min(index, Items.Count), t);
            Manager.Refresh();
            return t;
        }
        public void Remove(ToolBase tool) { Items.RemoveAll(t => t == tool || t.Key == tool.Key); Manager?.Refresh(); }
        public void RemoveAt(int index) { Items.RemoveAt(index); Manager?.Refresh(); }
        public IEnumerator<ToolBase> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NonInheritedTools : ToolsCollection { }

    /// <summary>The manager's root tools, one per key.</summary>
    public class RootToolsCollection : IEnumerable<ToolBase>
    {
        readonly UltraToolbarsManager manager;
        internal readonly List<ToolBase> Items = new List<ToolBase>();
        internal RootToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        public ToolBase this[string key] => Items.FirstOrDefault(t => t.Key == key) ?? throw new ArgumentException("No tool " + key);
        public bool Exists(string key) => Items.Any(t => t.Key == key);
        public void Add(ToolBase tool) { tool.manager = manager; tool.root = null; Items.Add(tool); manager.Refresh(); }
        public void AddRange(ToolBase[] tools) { foreach (var t in tools) { t.manager = manager; t.root = null; Items.Add(t); } manager.Refresh(); }
        /// <summary>Removes the tool, and its instances everywhere.</summary>
        public void Remove(ToolBase tool)
        {
            Items.Remove(tool);
            foreach (var c in manager.AllInstanceCollections()) c.Items.RemoveAll(t => t.Key == tool.Key);
            manager.Refresh();
        }
        public IEnumerator<ToolBase> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RibbonGroup
    {
        /// <summary>
        /// The key passed here is dropped and the group has no Key property in this stub, unlike
        /// the real ribbon group, which keeps its key.
        /// </summary>
        public RibbonGroup(string key) { Tools = new ToolsCollection(); }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public ToolsCollection Tools { get; }
    }

    public class RibbonGroupsCollection : List<RibbonGroup> { }

    public class RibbonTab
    {
        public RibbonTab(string key) { Key = key; }
        internal readonly string Key;
        public string Caption { get; set; }
        public RibbonGroupsCollection Groups { get; } = new RibbonGroupsCollection();
    }

    public abstract class ApplicationMenuAreaBase
    {
        public NonInheritedTools NonInheritedTools { get; } = new NonInheritedTools();
        public ToolsCollection Tools => NonInheritedTools;
    }

    public class ApplicationMenuArea : ApplicationMenuAreaBase { }

    public class ApplicationMenu
    {
        public ApplicationMenuArea ToolAreaLeft { get; } = new ApplicationMenuArea();
        public ApplicationMenuArea ToolAreaRight { get; } = new ApplicationMenuArea();
    }

    public class Ribbon
    {
        public ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
        public Image ApplicationMenuButtonImage { get; set; }
        public List<RibbonTab> NonInheritedRibbonTabs { get; } = new List<RibbonTab>();
        public List<RibbonTab> Tabs => NonInheritedRibbonTabs;
        public bool Visible { get; set; }
    }

    /// <summary>An edge of the form where the manager shows its bars; the top one shows the ribbon.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        DockedPosition position;
        public DockedPosition DockedPosition
        {
            get => position;
            set { position = value; Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right; }
        }
        public UltraToolbarsManager ToolbarsManager { get; set; }
        public int InitialResizeAreaExtent { get; set; }
    }

    /// <summary>Keeps the tools, ribbon and application menu and shows them in its form: a menu strip
    /// with the application menu and a tab per ribbon tab holding a tool strip of its groups.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        bool initializing, queued;
        internal bool Building;
        Panel host;

        public UltraToolbarsManager(IContainer container) { Tools = new RootToolsCollection(this); container?.Add(this); }

        public RootToolsCollection Tools { get; }
        public Ribbon Ribbon { get; } = new Ribbon();
        public Control DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolDropdownEventHandler AfterToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;

        internal void OnToolClick(ToolBase t) => ToolClick?.Invoke(this, new ToolClickEventArgs(t));
        internal void OnToolValueChanged(ToolBase t) => ToolValueChanged?.Invoke(this, new ToolEventArgs(t));
        internal void OnDropdown(ToolBase t, bool open) => (open ? AfterToolDropdown : AfterToolCloseup)?.Invoke(this, new ToolDropdownEventArgs(t));
        internal Control FindControl(string name) => string.IsNullOrEmpty(name) || DockWithinContainer == null ? null
            : DockWithinContainer.Controls.Find(name, true).FirstOrDefault();

        internal IEnumerable<ToolsCollection> AllInstanceCollections() =>
            Ribbon.Tabs.SelectMany(t => t.Groups).Select(g => g.Tools)
                .Concat(new[] { Ribbon.ApplicationMenu.ToolAreaLeft.Tools, Ribbon.ApplicationMenu.ToolAreaRight.Tools });

        void ISupportInitialize.BeginInit() => initializing = true;
        void ISupportInitialize.EndInit() { initializing = false; Refresh(); }

        /// <summary>Shows the tools again after a change (at once, or after the current event when the
        /// form is showing).</summary>
        internal void Refresh()
        {
            if (initializing || DockWithinContainer == null) return;
            foreach (var c in AllInstanceCollections()) c.Manager = this;
            if (!DockWithinContainer.IsHandleCreated) { Build(); return; }
            if (queued) return;
            queued = true;
            DockWithinContainer.BeginInvoke((Action)(() => { queued = false; Build(); }));
        }

        void Build()
        {
            Building = true;
            try
            {
                foreach (var c in AllInstanceCollections()) foreach (var t in c.Items) { t.manager = this; }
                var area = DockWithinContainer.Controls.OfType<UltraToolbarsDockArea>().FirstOrDefault(a => a.ToolbarsManager == this && a.DockedPosition == DockedPosition.Top);
                Control parent = area ?? DockWithinContainer;
                if (host == null)
                {
                    host = new Panel { Dock = DockStyle.Top, Height = 112 };
                    parent.Controls.Add(host);
                    if (area != null) area.Height = host.Height;
                }
                int selected = host.Controls.OfType<TabControl>().FirstOrDefault()?.SelectedIndex ?? 0;
                foreach (Control c in host.Controls.Cast<Control>().ToList()) c.Dispose();

                var tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (var rt in Ribbon.Tabs)
                {
                    var page = new TabPage(rt.Caption ?? rt.Key);
                    var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32) };
                    foreach (var g in rt.Groups)
                    {
                        if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        foreach (var t in g.Tools.Items.Where(t => Tools.Exists(t.Key)))
                            strip.Items.Add(Show(t, t.InstanceProps.PreferredSizeOnRibbon == RibbonToolSize.Large, g.Caption, false));
                    }
                    page.Controls.Add(strip);
                    tabs.TabPages.Add(page);
                }
                if (selected >= 0 && selected < tabs.TabCount) tabs.SelectedIndex = selected;

                var menu = new MenuStrip { Dock = DockStyle.Top };
                // In this stub the application menu is a menu-strip item captioned File; the real
                // ribbon shows it as its application menu button instead.
                var app = new ToolStripMenuItem("File", Ribbon.ApplicationMenuButtonImage);
                // A label tool in either menu area becomes a separator here, whereas the real
                // application menu shows the label tool itself.
                foreach (var t in Ribbon.ApplicationMenu.ToolAreaLeft.Tools.Concat(Ribbon.ApplicationMenu.ToolAreaRight.Tools).Where(t => Tools.Exists(t.Key)))
                    app.DropDownItems.Add(t is LabelTool ? (ToolStripItem)new ToolStripSeparator() : Show(t, false, null, true));
                menu.Items.Add(app);
                host.Controls.Add(tabs);
                host.Controls.Add(menu);
                // The bars show when the ribbon has any tab, even if Ribbon.Visible is false; in
                // the real manager a ribbon whose Visible is false is hidden.
                host.Visible = Ribbon.Visible || Ribbon.Tabs.Count > 0;
            }
            finally { Building = false; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var p in Tools.OfType<PopupControlContainerTool>()) p.dropDown?.Dispose();
                host?.Dispose();
            }
            base.Dispose(disposing);
        }

        ToolStripItem Show(ToolBase t, bool large, string group, bool inMenu)
        {
            ToolStripItem i = t is ButtonTool && inMenu ? new ToolStripMenuItem(t.SharedProps.Caption ?? t.Key, t.Image(false), (s, e) => t.OnClick()) : t.CreateItem(large);
            i.Enabled = t.SharedProps.Enabled;
            i.ToolTipText = t.SharedProps.ToolTipText ?? group;
            return i;
        }
    }
}
