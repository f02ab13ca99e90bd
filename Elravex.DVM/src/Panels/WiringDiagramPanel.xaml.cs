/*
 * Shows the active wiring layout's view in WorkArea and swaps it whenever WiringService raises
 * ActiveOutDoorChanged. On Loaded the panel initializes the shared service, subscribes to that
 * event, binds WiringDiagramPanelVM.Current and shows the current view. Unloaded unsubscribes. All
 * of this is skipped in design mode.
 */
using Core.Views;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Elravex.DVM.ViewModels;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace Elravex.DVM.Panels
{
    public partial class WiringDiagramPanel : UserControl
    {
        /// <summary>
        /// The view currently placed in WorkArea, kept so it can be removed before another is
        /// added.
        /// </summary>
        private View m_view;

        public WiringDiagramPanel()
        {
            InitializeComponent();
            Focusable = true;
            Background = new SolidColorBrush(Colors.White);
            Loaded += WiringDiagramPanel_Loaded;
            Unloaded += WiringDiagramPanel_Unloaded;
        }

        /// <summary>
        /// Both layout arguments are ignored; ChangeView reads the active layout straight from the
        /// service.
        /// </summary>
        private void OnActiveOutDoorChanged(WireLayout old, WireLayout cur)
        {
            ChangeView();
        }
        private void ChangeView()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;

            // 이전 view
            if (m_view != null) WorkArea.Children.Remove(m_view);

            // 새 view
            m_view = null;
            if (WiringService.Instance.ActiveLayout == null) return;
            m_view = WiringService.Instance.ActiveLayout.View;
            if (m_view != null)
            {
                // NaN is WPF's Auto size, so the view is sized by WorkArea's layout rather than by
                // fixed dimensions.
                m_view.Width = double.NaN; m_view.Height = double.NaN;
                WorkArea.Children.Add(m_view);
            }
        }
        private void WiringDiagramPanel_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;

            WiringService.Instance.Initialize();
            WiringService.Instance.ActiveOutDoorChanged += OnActiveOutDoorChanged;
            this.DataContext = WiringDiagramPanelVM.Current;

            ChangeView();
        }

        private void WiringDiagramPanel_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;

            // Detaching stops the singleton from calling ChangeView on an unloaded panel.
            WiringService.Instance.ActiveOutDoorChanged -= OnActiveOutDoorChanged;
        }

        private void RightArea_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Makes propPanel follow RightArea's current width.
            propPanel.Width = RightArea.ActualWidth;
            propPanel.UpdateLayout();
        }
    }
}
