/*
 * Hosts the active control diagram view of a shared service, together with a grouped catalogue of
 * units that can be dragged onto it. Loading subscribes to the service's layout and initialization
 * events and fills the lists at once; unloading detaches those handlers again. The layout combo
 * box and the service's active layout follow each other both ways, and every layout change swaps
 * the view hosted in WorkArea.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Core.Views;

using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Elravex.DVM.ViewModels.ControlSolution;

namespace Elravex.DVM.Panels
{
    /// <summary>
    /// Interaction logic for ControlSolutionDiagramPanel.xaml: it shows the active control diagram
    /// of ControlSolutionService and the control units that can be dragged onto it; its view model
    /// offers the diagram's system check.
    /// </summary>
    public partial class ControlSolutionDiagramPanel : UserControl
    {
        private View m_view;

        public ControlSolutionDiagramPanel()
        {
            InitializeComponent();
            DataContext = new ControlSolutionDiagramPanelVM();
            Focusable = true;
            Background = new SolidColorBrush(Colors.White);
            Loaded += ControlSolutionDiagramPanel_Loaded;
            Unloaded += ControlSolutionDiagramPanel_Unloaded;
        }

        private void ControlSolutionDiagramPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            var service = ControlSolutionService.Instance;
            service.Initialize();
            service.ActiveLayoutChanged += OnActiveLayoutChanged;
            service.LayoutListChanged += OnLayoutListChanged;
            service.AfterInitialized += OnAfterInitialized;

            // The handlers are called directly so the catalogue and layout list reflect the
            // service's current state, since events raised before these subscriptions are not seen
            // here.
            OnAfterInitialized();
            OnLayoutListChanged();
        }

        private void ControlSolutionDiagramPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // The singleton service would otherwise keep this panel and add the handlers again on
            // the next Loaded.
            var service = ControlSolutionService.Instance;
            service.ActiveLayoutChanged -= OnActiveLayoutChanged;
            service.LayoutListChanged -= OnLayoutListChanged;
            service.AfterInitialized -= OnAfterInitialized;
        }

        /// <summary>
        /// The catalogue is listed by its groups, in the order the groups first appear.
        /// </summary>
        private void OnAfterInitialized()
        {
            var units = ControlSolutionService.Instance.ControlUnits;
            // A null unit list clears the catalogue; otherwise every unit is wrapped as enabled,
            // so each one can be dragged.
            UnitCategories.ItemsSource = units == null ? null : units
                .GroupBy(o_ => o_.Group)
                .Select(g_ => new ControlUnitCategoryVM
                {
                    Category = g_.Key,
                    Units = g_.Select(u_ => new ControlUnitVM(u_) { IsEnabled = true }).ToList(),
                })
                .ToList();
        }

        private void OnLayoutListChanged()
        {
            var service = ControlSolutionService.Instance;
            // ToList copies the layouts, so the combo box shows a snapshot until the next
            // LayoutListChanged.
            LayoutBox.ItemsSource = service.LayoutList.ToList();
            // Setting SelectedItem can raise LayoutBox_SelectionChanged, which writes the same
            // layout back to the service's ActiveLayout.
            LayoutBox.SelectedItem = service.ActiveLayout;
            ChangeView();
        }

        private void OnActiveLayoutChanged(ControlSolutionLayout old, ControlSolutionLayout cur)
        {
            LayoutBox.SelectedItem = cur;
            ChangeView();
        }

        private void LayoutBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var layout = LayoutBox.SelectedItem as ControlSolutionLayout;
            // A null selection, as when the items are replaced, is ignored, so the combo box never
            // clears the service's active layout.
            if (layout != null)
                ControlSolutionService.Instance.ActiveLayout = layout;
        }

        private void ChangeView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // The old view is removed before the new one is added; a WPF element can have only one
            // parent, so re-adding the same view without removing it first would fail.
            if (m_view != null) WorkArea.Children.Remove(m_view);
            m_view = ControlSolutionService.Instance.ActiveView;
            if (m_view != null)
            {
                // NaN sizes let the view stretch to fill WorkArea.
                m_view.Width = double.NaN;
                m_view.Height = double.NaN;
                WorkArea.Children.Add(m_view);
            }
        }

        private void OnUnitMouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held over an enabled unit.
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            var item = (sender as FrameworkElement).DataContext as ControlUnitVM;
            if (item == null || !item.IsEnabled)
                return;
            // The payload is the unit model, not its view model, offered as a copy; DoDragDrop
            // returns only when the drag ends.
            DragDrop.DoDragDrop(sender as DependencyObject, item.Unit, DragDropEffects.Copy);
        }
    }
}
