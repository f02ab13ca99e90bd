// Stand-in for the Infragistics tab control (Infragistics.Win.UltraWinTabControl): a row of tab headers
// (a WinForms TabControl used as header strip) over the page of the selected tab, or the shared page;
// SelectedTabChanging may cancel a change, SelectedTabChanged follows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, BottomLeft }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum ViewStyle { Default, Office2003 }

    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        internal SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        internal SelectedTabChangedEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }

    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>The page of controls a tab shows.</summary>
    public class UltraTabPageControl : Panel
    {
        internal UltraTab Tab;
    }

    /// <summary>The page whose controls every tab without a page of its own shows.</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl { }

    public class UltraTab
    {
        public UltraTab() { }
        internal UltraTab(string key) { Key = key; }
        string text;
        UltraTabPageControl page;
        internal UltraTabControl Control;
        public string Key { get; set; }
        public string Text { get => text; set { text = value; Control?.ShowTabs(); } }
        public object Tag { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public int FixedWidth { get; set; }
        bool enabled = true;
        /// <summary>A disabled tab cannot be chosen.</summary>
        public bool Enabled { get => enabled; set { enabled = value; Control?.ShowTabs(); } }
        public int Index => Control?.Tabs.IndexOf(this) ?? -1;
        public UltraTabPageControl TabPage { get => page; set { page = value; if (value != null) value.Tab = this; } }
        public bool Selected { get => Control?.SelectedTab == this; set { if (value && Control != null) Control.SelectedTab = this; } }
        /// <summary>Removes the tab from its control.</summary>
        public void Close() => Control?.Tabs.Remove(this);
        public void Dispose() => Close();
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        readonly UltraTabControl owner;
        readonly List<UltraTab> list = new List<UltraTab>();
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
        public int Count => list.Count;
        public UltraTab this[int index] => list[index];
        public UltraTab this[string key] => list.FirstOrDefault(t => t.Key == key) ?? throw new ArgumentException("No tab " + key);
        internal int IndexOf(UltraTab tab) => list.IndexOf(tab);
        public UltraTab Insert(int index, string key, string text) { var t = new UltraTab(key) { Text = text }; Insert(index, t); return t; }
        public void Add(UltraTab tab) => Insert(list.Count, tab);
        public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) { t.Control = owner; list.Add(t); } owner.TabsChanged(); }
        void Insert(int index, UltraTab tab) { tab.Control = owner; list.Insert(index, tab); owner.TabsChanged(); }
        internal void Remove(UltraTab tab) { if (list.Remove(tab)) { tab.Control = null; owner.TabsChanged(); } }
        public void Clear() { foreach (var t in list) t.Control = null; list.Clear(); owner.TabsChanged(); }
        public IEnumerator<UltraTab> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Controls put on the shared page (kept until the page is known).</summary>
    public class SharedControlsCollection
    {
        readonly UltraTabControl owner;
        internal readonly List<Control> Pending = new List<Control>();
        internal SharedControlsCollection(UltraTabControl owner) { this.owner = owner; }
        public void AddRange(Control[] controls)
        {
            if (owner.SharedControlsPage != null) owner.SharedControlsPage.Controls.AddRange(controls);
            else Pending.AddRange(controls);
        }
    }

    public class UltraTabControl : Control, ISupportInitialize
    {
        readonly TabControl strip = new TabControl { Height = 24, Dock = DockStyle.Top };
        readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        UltraTab selected;
        UltraTabSharedControlsPage shared;
        bool initializing, showing;
        TabOrientation orientation;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            SharedControls = new SharedControlsCollection(this);
            strip.ImageList = images;
            strip.Selecting += (s, e) => { if (!showing && e.TabPage?.Tag is UltraTab t) e.Cancel = !Changing(t); };
            strip.Selected += (s, e) => { if (!showing && e.TabPage?.Tag is UltraTab t) Commit(t); };
            // A click on the headers is the tab control's own (in its coordinates, as TabFromPoint takes them).
            strip.MouseUp += (s, e) => OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + strip.Left, e.Y + strip.Top, e.Delta));
            Controls.Add(strip);
        }

        public UltraTabsCollection Tabs { get; }
        public SharedControlsCollection SharedControls { get; }
        /// <summary>
        /// ViewStyle is only stored here and changes nothing about how the headers look, while the
        /// real control draws its tabs in the chosen style.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public TabOrientation TabOrientation
        {
            get => orientation;
            set { orientation = value; strip.Dock = value == TabOrientation.BottomLeft ? DockStyle.Bottom : DockStyle.Top; strip.Alignment = value == TabOrientation.BottomLeft ? TabAlignment.Bottom : TabAlignment.Top; }
        }
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get => shared;
            set
            {
                shared = value;
                if (value != null) { value.Controls.AddRange(SharedControls.Pending.ToArray()); SharedControls.Pending.Clear(); }
                ShowPage();
            }
        }
        public UltraTab ActiveTab => selected;
        public UltraTab SelectedTab { get => selected; set => Select(value); }

        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        /// <summary>The tab whose header is at a point of this control, or null.</summary>
        public UltraTab TabFromPoint(Point point)
        {
            for (int i = 0; i < strip.TabCount; i++)
            {
                Rectangle r = strip.GetTabRect(i);
                r.Offset(strip.Location);
                if (r.Contains(point)) return (UltraTab)strip.TabPages[i].Tag;
            }
            return null;
        }

        bool Changing(UltraTab tab)
        {
            if (!tab.Enabled) return false;
            var e = new SelectedTabChangingEventArgs(tab);
            SelectedTabChanging?.Invoke(this, e);
            return !e.Cancel;
        }

        void Commit(UltraTab tab)
        {
            selected = tab;
            ShowTabs();
            SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(tab));
        }

        bool Select(UltraTab tab)
        {
            if (tab == selected) return true;
            if (tab != null && !Changing(tab)) return false;
            Commit(tab);
            return true;
        }

        internal void TabsChanged()
        {
            if (selected != null && selected.Control != this) selected = null;
            ShowTabs();
            if (selected == null && !initializing)
                foreach (var t in Tabs) if (Select(t)) break;
        }

        /// <summary>Shows the headers of the tabs and the page of the selected one.</summary>
        internal void ShowTabs()
        {
            if (initializing) return;
            showing = true;
            try
            {
                images.Images.Clear();
                while (strip.TabCount > Tabs.Count) strip.TabPages.RemoveAt(strip.TabCount - 1);
                while (strip.TabCount < Tabs.Count) strip.TabPages.Add(new TabPage());
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var t = Tabs[i];
                    var p = strip.TabPages[i];
                    p.Tag = t;
                    p.Text = t.Text ?? t.Key;
                    // Of the tab's Appearance, this stub uses only the image; the real control
                    // also applies the appearance's other settings, such as colors and font, to
                    // the tab header.
                    if (t.Appearance?.Image is Image img) { images.Images.Add(img); p.ImageIndex = images.Images.Count - 1; }
                    else p.ImageIndex = -1;
                }
                if (selected != null) strip.SelectedIndex = selected.Index;
            }
            finally { showing = false; }
            ShowPage();
        }

        void ShowPage()
        {
            UltraTabPageControl page = selected?.TabPage ?? shared;
            foreach (var p in Controls.OfType<UltraTabPageControl>())
            {
                // Only the page on show takes input, whatever Enabled the designer gave it.
                p.Visible = p.Enabled = p == page;
                if (p == page) { p.Dock = DockStyle.Fill; p.BringToFront(); }
            }
        }

        void ISupportInitialize.BeginInit() => initializing = true;
        void ISupportInitialize.EndInit() { initializing = false; TabsChanged(); }
    }
}
