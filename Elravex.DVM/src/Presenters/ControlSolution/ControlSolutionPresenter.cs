using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using System.Windows.Input;


namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Provide a layout grid draw
    /// </summary>
    public class ControlSolutionPresenter : DocumentPresenter
    {
        #region F/P/E

        /** Providing a dictionary for row index and its height */
        private Dictionary<int, double> m_rowHeights = new Dictionary<int, double>();

        /** Providing a dictionary for column index and its width */
        private Dictionary<int, double> m_columnWidths = new Dictionary<int, double>();

        /** Providing a dictionary for cell at [row, column] return with respective region */
        private Dictionary<string, Rect> m_cellregions = new Dictionary<string, Rect>();

        /** Row count */
        private int m_rowCount;

        /** Vertical guide lines */
        private List<System.Windows.Shapes.Line> m_vLines = new List<Line>();

        /** Column count */
        private int m_columnCount;

        /** Horizontal guide lines */
        private List<System.Windows.Shapes.Line> m_hLines = new List<Line>();

        /** Whether the layout grid is shown */
        private bool m_showGuide = ControlSolutionService.SHOW_LAYOUT_GRID;


        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ControlSolutionPresenter()
        {
            // Watching a channel on selected
            ControlSolutionService.Instance.ChannelSelected +=
                new Action<C_Channel, C_Channel>(OnChannelSelected);

            // When a node has been selected make sure the linked channel is unselected
            this.SelectinChanged +=
                () => { ControlSolutionService.Instance.SelectedChannel = null; };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Show guide line when layouting
        /// </summary>
        public bool ShowGuideLine
        {
            get { return m_showGuide; }
            set
            {
                // The guide can only be switched on or off while the service-wide layout grid flag
                // is set; otherwise the assignment is dropped and the grid is not redrawn.
                if (!ControlSolutionService.SHOW_LAYOUT_GRID) return;
                m_showGuide = value;
                this.ShowGrid();
            }
        }

        /// <summary>
        /// Column count of layout
        /// </summary>
        public int ColumnCount
        {
            get { return m_columnCount; }
        }

        /// <summary>
        /// Row count of layout
        /// </summary>
        public int RowCount
        {
            get { return m_rowCount; }
        }
        #endregion

        #region IUpdate Interface
        /// <summary>
        /// Node sizes must be refreshed before the layout, because row heights and column widths
        /// are taken from each node's desired cell size.
        /// </summary>
        public override void Update()
        {
            // Make sure the node presenter will update its size before update layout
            foreach (NodePresenter node in this.Presenters.Values.Where(o_ => o_ is NodePresenter).Cast<NodePresenter>())
            {
                node.BeforeUpdateLayout();
            }

            // Update layout
            this.UpdateLayout();
            // The grid is drawn after the layout so the guide lines follow the newly calculated
            // cell regions.
            this.ShowGrid();

            // End update
            base.Update();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Get column width
        /// </summary>
        public double GetColumnWidth(int column)
        {
            // A column with no measured width falls back to a minimum; column 3 has its own
            // minimum, the other columns share one.
            if (m_columnWidths.ContainsKey(column)) return m_columnWidths[column];
            else if (column == 3) return ControlSolutionService.MIN_COLUMN_REPEATER_WIDTH;
            else return ControlSolutionService.MIN_COLUMN_WIDTH;
        }

        /// <summary>
        /// Get row height
        /// </summary>
        public double GetRowHeight(int row)
        {
            if (m_rowHeights.ContainsKey(row)) return m_rowHeights[row];
            else return ControlSolutionService.MIN_ROW_HEIGHT;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// To calculate the cell region with default padding
        /// </summary>
        private Rect CalculateCellRegion(int row, int column)
        {
            // return Rect(left, top, width, height)
            double left = 0;
            double top = 0;
            double width = this.GetColumnWidth(column);
            double height = this.GetRowHeight(row);

            // Load width from dictionary
            m_columnWidths.TryGetValue(column, out width);
            // TryGetValue overwrites the width and height found above and yields 0 for an
            // unmeasured index; the Math.Max steps below restore the minimums.
            m_rowHeights.TryGetValue(row, out height);

            // Calculate min width
            width = Math.Max(ControlSolutionService.MIN_COLUMN_WIDTH, width);
            // Column 3 always takes the repeater width, whatever was measured for it.
            if (column == 3) width = ControlSolutionService.MIN_COLUMN_REPEATER_WIDTH;

            // Calculate min height
            height = Math.Max(ControlSolutionService.MIN_ROW_HEIGHT, height);

            // Calculate left base
            left = -width;
            // Columns run leftwards from the origin: the cell's left edge is minus its own width
            // minus the widths of all lower columns. With widths 100 and 80, column 1 starts at
            // -80 - 100 = -180.
            for (int i = 0; i < column; i++)
            {
                left -= this.GetColumnWidth(i);
            }

            // Calculate top base
            for (int i = 0; i < row; i++)
            {
                // Rows run downwards, so the top edge is the sum of the heights of all rows above.
                top += this.GetRowHeight(i);
            }

            // Create a region
            return new Rect
            {
                X = left,
                Y = top,
                Width = width,
                Height = height
            };
        }

        /// <summary>
        /// Get cell region by [row, column]
        /// </summary>
        public Rect GetCellRegion(int row, int column)
        {
            // The cell key has the form "row_column", the same format used when the regions are
            // stored in UpdateLayout.
            string key = string.Format("{0}_{1}", row, column);
            if (m_cellregions.ContainsKey(key)) return m_cellregions[key];
            else return Rect.Empty;
        }

        /// <summary>
        /// Rebuilds row heights, column widths and cell regions from the node presenters that have
        /// a non-negative row and column.
        /// </summary>
        private void UpdateLayout()
        {
            // Process all nodes to caculate the region of cells
            var nodes = this.Presenters.Values.Where(o_ => o_ is C_NodePresenter).Cast<C_NodePresenter>().Where(o_ => o_.Column >= 0 && o_.Row >= 0);

            // Grouping and order by key in column
            var columns = nodes.GroupBy(o_ => o_.Column).OrderBy(o_ => o_.Key).ToList();
            var rows = nodes.GroupBy(o_ => o_.Row).OrderBy(o_ => o_.Key).ToList();

            // With no placed nodes the previous layout and counts are kept unchanged.
            if (columns.Count == 0 || rows.Count == 0) return;

            m_rowHeights = new Dictionary<int, double>();
            m_columnWidths = new Dictionary<int, double>();

            // Caculate total count
            m_rowCount = rows.Last().Key + 1;
            // The counts come from the highest index, so empty rows or columns below it still get
            // cells with default sizes.
            m_columnCount = columns.Last().Key + 1;

            // Caculate row heights
            m_rowHeights[0] = ControlSolutionService.MIN_ROW_0_HEIGHT;

            // Rows are handled in ascending order, so a height raised for the row above an outdoor
            // row is not lowered again by a later pass.
            foreach (var row in rows)
            {
                // Caculate row height
                double max = row.OrderBy(o_ => o_.DesiredCellHeight).Select(o_ => o_.DesiredCellHeight).LastOrDefault();

                // Variable for calculate.
                double height = ControlSolutionService.MIN_ROW_HEIGHT;

                // If row height has extended
                if (m_rowHeights.ContainsKey(row.Key))
                {
                    // Row 0 is seeded with its own minimum, so the measured height can only raise
                    // it.
                    height = Math.Max(m_rowHeights[row.Key], height);
                }

                // Finding the heightest height on this row
                m_rowHeights[row.Key] = Math.Max(height, max);

                // Check whether this row contains OutDoor
                if (row.Where(o_ => o_ is C_OutDoorPresenter).FirstOrDefault() != null && row.Key > 0)
                {
                    // The row above an outdoor unit is raised to at least twice the outdoor
                    // height, keeping any larger value it already has.
                    height = ControlSolutionService.OUTDOOR_HEIGHT + ControlSolutionService.OUTDOOR_HEIGHT;
                    if (m_rowHeights.ContainsKey(row.Key - 1)) height = Math.Max(height, m_rowHeights[row.Key - 1]);

                    m_rowHeights[row.Key - 1] = height;
                }
            }
            
            foreach (var column in columns)
            {
                // Caculate column width
                double max = column.OrderBy(o_ => o_.DesiredCellWidth).Select(o_ => o_.DesiredCellWidth).LastOrDefault();

                // Variable for calculate.
                double width = ControlSolutionService.MIN_COLUMN_WIDTH;
                // Columns 1 and 3 have their own minimum widths; other columns use the common
                // minimum.
                if (column.Key == 1) width = ControlSolutionService.MIN_COLUMN_1_WIDTH;
                else if (column.Key == 3) width = ControlSolutionService.MIN_COLUMN_REPEATER_WIDTH;

                // Finding the widest width on this column
                m_columnWidths[column.Key] = Math.Max(width, max);
            }

            // Caculate cell boundaries
            m_cellregions.Clear();
            // Every cell up to the counts gets a region, including cells that hold no node.
            for (int row = 0; row < m_rowCount; row++)
            {
                for (int column = 0; column < m_columnCount; column++)
                {
                    string key = string.Format("{0}_{1}", row, column);
                    m_cellregions[key] = CalculateCellRegion(row, column);
                }
            }
        }

        private void ShowGrid()
        {
            if (!m_showGuide)
            {
                this.HideGrid();
            }
            else
            {
                // Draw column delimeters
                int l = 0;
                // One vertical line is drawn at the left edge of each column, and column 0 also
                // gets a line at its right edge. The counter l tracks how many pooled lines have
                // been used.
                for (int column = 0; column < m_columnCount; column++, l++)
                {
                    Rect start = this.GetCellRegion(0, column);
                    Rect end = this.GetCellRegion(m_rowCount - 1, column);

                    Line line = this.AddGridLine(l, m_vLines);
                    line.X1 = start.X;
                    line.Y1 = start.Y;
                    line.X2 = start.X;
                    line.Y2 = end.Bottom;

                    if (column == 0)
                    {
                        line = this.AddGridLine(++l, m_vLines);
                        line.X1 = start.Right;
                        line.Y1 = start.Y;
                        line.X2 = start.Right;
                        line.Y2 = end.Bottom;
                    }
                }

                // Findout and hide unused gridlines
                for (int i = l; i < m_vLines.Count; i++) m_vLines[i].Visibility = Visibility.Hidden;

                // Draw row delimeters
                l = 0;
                for (int row = 0; row < m_rowCount; row++, l++)
                {
                    Rect start = this.GetCellRegion(row, 0);
                    Rect end = this.GetCellRegion(row, m_columnCount - 1);

                    Line line = this.AddGridLine(l, m_hLines);
                    line.Visibility = Visibility.Visible;
                    // Columns run leftwards, so the horizontal line spans from the last column's
                    // left edge to the right edge of column 0.
                    line.X1 = end.X;
                    line.Y1 = start.Y;
                    line.X2 = start.Right;
                    line.Y2 = start.Y;

                    // Only the last row also gets a closing line along its bottom edge.
                    if (row == m_rowCount - 1)
                    {
                        line = this.AddGridLine(++l, m_hLines);
                        line.Visibility = Visibility.Visible;
                        line.X1 = end.X;
                        line.Y1 = start.Bottom;
                        line.X2 = start.Right;
                        line.Y2 = start.Bottom;
                    }
                }

                // Findout and hide unused gridlines
                for (int i = l; i < m_hLines.Count; i++) m_hLines[i].Visibility = Visibility.Hidden;
            }
        }

        private void HideGrid()
        {
            // Hide gridlines
            for (int l = 0; l < m_vLines.Count; l++) m_vLines[l].Visibility = Visibility.Hidden;
            for (int l = 0; l < m_hLines.Count; l++) m_hLines[l].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reuses the pooled line at index i, or creates one and adds it to the pool; the index
        /// must be at most the pool size. Each line is added to the background canvas only once.
        /// </summary>
        private Line AddGridLine(int i, List<Line> lines)
        {
            Line line = null;
            if (lines.Count > i)
            {
                line = lines[i];
            }
            else
            {
                line = new Line()
                {
                    Stroke = new SolidColorBrush(Colors.Red),
                    StrokeDashArray = new DoubleCollection(new Double[] { 2, 4 }),
                    StrokeThickness = 0.5,
                    IsHitTestVisible = false
                };
                lines.Add(line);
            }

            line.Visibility = Visibility.Visible;
            if (line.Parent == null) this.View.WorkArea.BackgroundCanvas.Children.Add(line);
            return line;
        }

        #endregion

        #region Mouse event
        /// <summary>
        /// Reveiving the event form the service when a channel has selected
        /// </summary>
        private void OnChannelSelected(C_Channel old, C_Channel channel)
        {
            // Only the presenter of the active view reacts, because every presenter subscribes to
            // the shared service event.
            if (ControlSolutionService.Instance.ActiveView == null ||
                ControlSolutionService.Instance.ActiveView.DocumentPresenter != this) return;

            // Set channel target presenter.
            foreach (C_NodePresenter node in this.Presenters.Values.Where(o_ => o_ is C_NodePresenter).Cast<C_NodePresenter>())
            {
                // Make sure the channel selection has changed
                node.SelectedChannelChanged(old, channel);

                // Checking for node selected
                if (node.IsSelected)
                {
                    // Doing nothing
                }
                else if (channel == null || !channel.Linkable(node.Node))
                {
                    // Selected nodes keep their state; the others are marked as targets only when
                    // the new channel can link to them.
                    node.IsChannelTarget = false;
                    node.HideTargetChannels();
                }
                else
                {
                    node.IsChannelTarget = true;
                    node.ShowTargetChannels();
                }
            }
        }

        /// <summary>
        /// OnMouseDown event
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    // If a channel is selected and not linked
                    C_Channel sel = ControlSolutionService.Instance.SelectedChannel;

                    if (sel != null)
                    {
                        // With a channel selected, a left click on a wire links that channel to
                        // the wire's opposite end: an output links to the wire's ToChannel, an
                        // input to its FromChannel.
                        Point pnt = this.View.ScreenToWorld(this.View.CurDn);
                        C_WirePresenter p = this.Pick<C_Wire>(pnt) as C_WirePresenter;
                        if (p != null)
                        {
                            C_Wire w = p.Wire;

                            // Link channel to wire
                            if (sel.IsOutput) sel.LinkTo(w.ToChannel);
                            else sel.LinkTo(w.FromChannel);
                            // Returning here skips the base mouse handling, so this click does not
                            // also change the selection.
                            return;
                        }
                    }
                }

                if (e.ChangedButton == MouseButton.Right)
                {
                    Point pnt = this.View.ScreenToWorld(this.View.CurDn);

                    // Pick up the node be selected
                    C_NodePresenter p = this.Pick<C_Node>(pnt) as C_NodePresenter;
                    if (p != null && p.Board != null && p.Board.ContextMenu != null)
                    {
                        p.ShowContextMenu();
                        // Marking the event handled stops other handlers from acting on the right
                        // click that opened the menu.
                        e.Handled = true;
                    }
                }

                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                // Exceptions from mouse handling are logged and not rethrown, so they do not reach
                // the UI event loop.
                LogService.WriteException(ex);
            }
        }

        /// <summary>
        /// OnMouseMove event
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch (Exception ex) { LogService.WriteException(ex); }
        }

        /// <summary>
        /// OnMouseUp event
        /// </summary>
        protected override void OnMouseUp()
        {
            try
            {
                base.OnMouseUp();
            }
            catch (Exception ex) { LogService.WriteException(ex); }
        }
        #endregion
    }
}
