/*
 * Hosts the active piping layout's view in WorkArea, offers materials and indoor items for drag
 * and drop, and shows or hides a system-check result area. Outside design mode, loading
 * initializes the piping service, subscribes to its three events, sets the data context, mounts
 * the current view and syncs the result area, and unloading removes those subscriptions. Indoor
 * list items use a custom press-and-sweep selection. A press records the item and either drags the
 * already selected unused items or starts a sweep. Moves add swept items to a shared set, and a
 * release on the pressed item leaves only that item selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Elravex.DVM.ViewModels;
using Core.Views;

namespace Elravex.DVM.Panels
{
    /// <summary>
    /// Interaction logic for PipingDiagramPanel.xaml
    /// </summary>
    public partial class PipingDiagramPanel : UserControl
    {
        /// <summary>
        /// The view currently inside WorkArea; ChangeView removes it before adding another, so at
        /// most one view is hosted.
        /// </summary>
        private View m_view = null;
        /// <summary>
        /// Item under the last plain left press; the mouse-up handler compares against it to tell a
        /// click from a sweep.
        /// </summary>
        private ListViewItem m_prevDownItem = null;
        /// <summary>
        /// True while a press that began on an unselected item is sweeping across items.
        /// </summary>
        private bool m_isCustomSelection = false;
        private HashSet<ListViewItem> m_selectedItems = new HashSet<ListViewItem>();

        #region 생성자
        public PipingDiagramPanel()
        {
			InitializeComponent();

			Focusable = true;
			Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            this.Loaded += PipingDiagramPanel_Loaded;
            this.Unloaded += PipingDiagramPanel_Unloaded;
        }
        #endregion

		#region 이벤트 핸들러
		private void PipingDiagramPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

			// Initialization comes before the subscriptions and before ActiveLayout is read below.
			PipingService.Instance.Initialize();

			PipingService.Instance.AfterSystemChecked += OnAfterSystemCheckedHandler;
			PipingService.Instance.AfterSystemUnChecked += AfterSystemUnChecked;
			PipingService.Instance.ActiveLayoutChanged += ActiveLayoutChanged;

			this.DataContext = PipingDiagramPanelVM.Curent;

			ChangeView();

			PipeLayout activeLayout = PipingService.Instance.ActiveLayout;
			// The events only report later changes, so the result area is synced now; a null
			// layout gives null and hides it.
			OnAfterSystemChecked(activeLayout, activeLayout?.IsSystemChecked);
        }

		private void PipingDiagramPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // The handlers are removed so the service stops calling into, and referencing, an
            // unloaded panel.
            PipingService.Instance.AfterSystemChecked -= OnAfterSystemCheckedHandler;
            PipingService.Instance.AfterSystemUnChecked -= AfterSystemUnChecked;
            PipingService.Instance.ActiveLayoutChanged -= ActiveLayoutChanged;
        }

        private void ActiveLayoutChanged(PipeLayout arg1, PipeLayout arg2)
        {
            ChangeView();
        }

        private void AfterSystemUnChecked(PipeLayout pipeLayout)
        {
            // Only an uncheck of the active layout matters here; passing null hides the result
            // area.
            if (pipeLayout == PipingService.Instance.ActiveLayout)
            {
                OnAfterSystemChecked(pipeLayout, null);
            }
        }

        private void OnAfterSystemCheckedHandler()
        {
            PipeLayout activeLayout = PipingService.Instance.ActiveLayout;
            OnAfterSystemChecked(activeLayout, activeLayout?.IsSystemChecked);
        }
        #endregion

        #region 구성품 리스트 View
        private void OnMaterialItemMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Material drags start only when there is an active layout in manual drawing mode.
                if (PipingService.Instance.ActiveLayout != null && PipingService.Instance.ActiveLayout.DrawingMode == PipeLayout.DrawingModes.Manual)
                {
                    DvmMaterial queueObj = (sender as StackPanel).DataContext as DvmMaterial;
                    if (queueObj == null)
                        return;

                    DragDrop.DoDragDrop(sender as StackPanel, queueObj, DragDropEffects.Move);
                }
            }
        }
        #endregion

        #region 입력수 리스트 View
        private void DragInDoors()
        {
            // Only selected indoors that are not yet used are dragged, ordered by Handle, and the
            // list itself is the drag data.
            var thisObj = this.ListViewInDoors.SelectedItems.OfType<IDvmInDoor>().Where(o_ => { return !o_.IsUsed; }).OrderBy(o_ => o_.Handle).ToList();
            if (thisObj.Count == 0)
                return;

            DragDrop.DoDragDrop(this.ListViewInDoors, thisObj, DragDropEffects.Move);
        }

        private void ListViewItem_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
                return;

            // Any release ends a sweep.
            m_selectedItems.Clear();
            m_isCustomSelection = false;
            ListViewItem item = sender as ListViewItem;
            // A release on the pressed item is a click: the selection is cleared and only this
            // item stays selected.
            if (item == m_prevDownItem)
            {
                this.ListViewInDoors.SelectedItem = null;
                item.IsSelected = true;

                var inDoor = item.DataContext as IDvmInDoor;
                if (inDoor != null && inDoor.CanUse)
                    item.Cursor = Cursors.SizeAll;
            }
        }

        private void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ctrl presses are left to the ListView's own toggle selection.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            if (e.ChangedButton == MouseButton.Left)
            {
                m_prevDownItem = sender as ListViewItem;
                m_selectedItems.Clear();

                var inDoor = m_prevDownItem.DataContext as IDvmInDoor;
                // Pressing a used item clears the whole selection.
                if (inDoor != null && inDoor.IsUsed)
                {
                    this.ListViewInDoors.SelectedItem = null;
                }
                else if (m_prevDownItem.IsSelected)
                {
                    // Handling the press keeps the ListView from collapsing a multi-selection to
                    // this item before the drag.
                    DragInDoors();
                    this.ListViewInDoors.Focus();
                    e.Handled = true;
                }
                else
                {
                    // The ListView still handles this press and selects the item; later moves
                    // extend it.
                    m_isCustomSelection = true;
                }
            }
        }

        private void ListViewItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            // With no button down, a selected usable item shows a move cursor; otherwise the arrow
            // is shown.
            if (e.LeftButton != MouseButtonState.Pressed && item.IsSelected)
            {
                var inDoor = item.DataContext as IDvmInDoor;
                if(inDoor.CanUse)
                    item.Cursor = Cursors.SizeAll;
                else
                    item.Cursor = Cursors.Arrow;
            }
            else
            {
                item.Cursor = Cursors.Arrow;
            }

            if (e.LeftButton == MouseButtonState.Pressed && m_isCustomSelection)
            {
                // All swept items are reselected on each move so earlier ones stay selected, and
                // handling the move stops default processing.
                m_selectedItems.Add(item);
                foreach (var i in m_selectedItems)
                    i.IsSelected = true;

                e.Handled = true;
            }
            else if (m_isCustomSelection)
            {
                // A move without the button after a sweep ends it.
                m_selectedItems.Clear();
                m_isCustomSelection = false;
            }
        }
        #endregion

        #region 결과
        private void OnAfterSystemChecked(PipeLayout arg1, bool? arg2)
        {
            // Null means the active layout has no check state, so the area is hidden; both
            // branches size the row to its content.
            if (arg2 == null)
            {
                SystemCheckResultAreaRow.Height = GridLength.Auto;
                SystemCheckResultArea.Visibility = Visibility.Collapsed;
            }
            else
            {
                SystemCheckResultAreaRow.Height = GridLength.Auto;
                SystemCheckResultArea.Visibility = Visibility.Visible;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Hides the result area until the next check event.
            SystemCheckResultAreaRow.Height = GridLength.Auto;
            SystemCheckResultArea.Visibility = Visibility.Collapsed;
        }
        #endregion

        private void ChangeView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            if(m_view != null)
				WorkArea.Children.Remove(m_view);
            // Cleared before the layout check, so WorkArea stays empty when there is no active
            // layout.
            m_view = null;

            if (PipingService.Instance.ActiveLayout == null)
                return;

            m_view = PipingService.Instance.ActiveView;
            if(m_view != null)
			{
                // NaN width and height restore automatic sizing, so the view fills WorkArea
                // instead of keeping a fixed size.
                m_view.Width = double.NaN;
                m_view.Height = double.NaN;

                WorkArea.Children.Add(m_view);
			}
		}

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the border background clears the indoor selection.
            this.ListViewInDoors.SelectedItem = null;
        }
    }
}
