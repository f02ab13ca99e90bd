// Stand-in for the Infragistics dock manager (Infragistics.Win.UltraWinDock): the designer code already
// places each pane's control in a docked window; the manager puts the panes of one dock area under a row
// of tabs (a WinForms TabControl) and shows the pane whose tab is chosen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public enum CaptionStyle { Default, Always }
    public enum ChildPaneStyle { Default, TabGroup }
    public enum DockedLocation { DockedLeft, DockedRight }
    public enum WindowStyle { Default, RowsAlwaysFixedSizeColsCanAutoHide }

    public abstract class DockablePaneBase
    {
        string text;
        internal TabPage Header;
        public string Key { get; set; }
        public object Tag { get; set; }
        public Size Size { get; set; }
        public string Text { get => text; set { text = value; if (Header != null) Header.Text = value; } }
    }

    /// <summary>A pane showing one control of the host.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        public DockableControlPane(Guid id, Guid floatingId, int floatingIndex, Guid dockedId, int dockedIndex) { }
        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
    }

    /// <summary>An area at an edge of the host holding panes.</summary>
    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id) { }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public Guid DockedBefore { get; set; }
        public List<DockablePaneBase> Panes { get; } = new List<DockablePaneBase>();
    }

    public class DockAreasCollection : List<DockAreaPane> { }

    /// <summary>The parts the designer code places on the host; plain panels here.</summary>
    public class DockPanel : Panel { public UltraDockManager Owner { get; set; } }
    public class WindowDockingArea : DockPanel { }
    public class DockableWindow : DockPanel { }
    public class UnpinnedTabArea : DockPanel { }
    public class AutoHideControl : DockPanel { }

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager(IContainer container) { container?.Add(this); }
        public DockAreasCollection DockAreas { get; } = new DockAreasCollection();
        public IEnumerable<DockablePaneBase> ControlPanes => DockAreas.SelectMany(a => a.Panes).OfType<DockableControlPane>();
        public Control HostControl { get; set; }
        public CaptionStyle CaptionStyle { get; set; }
        public bool CompressUnpinnedTabs { get; set; }
        public bool ShowCloseButton { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public bool UseDefaultContextMenus { get; set; }
        public WindowStyle WindowStyle { get; set; }

        void ISupportInitialize.BeginInit() { }

        /// <summary>Lays out each dock area: its panes' windows fill it, one at a time, chosen by tabs.</summary>
        void ISupportInitialize.EndInit()
        {
            foreach (var area in DockAreas)
            {
                var panes = area.Panes.OfType<DockableControlPane>().Where(p => p.Control?.Parent is DockableWindow).ToList();
                var host = panes.Select(p => p.Control.Parent.Parent).FirstOrDefault(c => c != null);
                if (host == null) continue;
                var tabs = new TabControl { Dock = DockStyle.Bottom, Height = 24, Alignment = TabAlignment.Bottom };
                foreach (var p in panes)
                {
                    p.Header = new TabPage(p.Text ?? p.Key) { Tag = p };
                    tabs.TabPages.Add(p.Header);
                    p.Control.Parent.Dock = DockStyle.Fill;
                    p.Control.Dock = DockStyle.Fill;
                }
                void Show()
                {
                    foreach (var p in panes) p.Control.Parent.Visible = tabs.SelectedTab?.Tag == p;
                }
                tabs.SelectedIndexChanged += (s, e) => Show();
                tabs.Visible = panes.Count > 1;
                host.Controls.Add(tabs);
                Show();
            }
        }
    }
}
