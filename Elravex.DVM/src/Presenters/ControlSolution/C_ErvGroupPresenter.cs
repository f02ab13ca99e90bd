/*
 * Draws an ERV group on the control-solution board as an icon with an outlined selection rectangle
 * and two stacked text labels to its right. UpdateRegion places the block above its grid cell and
 * stores that position in X and Y; Update runs it first, and BoundingBox and Rect run it when the
 * region is still empty. When the group has modules, Update stops after the region, so no icon,
 * rectangle or base drawing is made. Selection and hover change only the rectangle's stroke, and
 * up and down moves are passed to the group model.
 */
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenterAttribute]
    class C_ErvGroupPresenter : C_NodePresenter
    {
        /// <summary>
        /// Casts Node to the group model; gives null when the node is of another type.
        /// </summary>
        public C_ErvGroup ErvGroup => Node as C_ErvGroup;

        public override double DesiredCellHeight
        {
            get
            {
                // When the outdoor unit below is in the very next row, the cell is made tall
                // enough for two outdoor heights, an indoor height and the vertical gap.
                var outdoor = ErvGroup.DownOutDoor;
                if (outdoor != null && outdoor.Row == Row + 1)
                {
                    return ControlSolutionService.OUTDOOR_HEIGHT * 2 + ControlSolutionService.INDOOR_HEIGHT + ControlSolutionService.OUTDOOR_INDOOR_SPAN_V;
                }
                else
                    return base.DesiredCellHeight;
            }
        }

        /// <summary>
        /// Keeps the base width; only the cell height depends on the outdoor unit below.
        /// </summary>
        public override double DesiredCellWidth
        {
            get
            {
                return base.DesiredCellWidth;
            }
        }

        /// <summary>
        /// The base width is used only when icon rate is on and the group has an image; otherwise
        /// the fixed outdoor width applies, while the height is always the outdoor height.
        /// </summary>
        public override double Width => UseImageRate && IconImageSource != null //icon rate
            ? base.Width
            : ControlSolutionService.OUTDOOR_WIDTH;

        public override double Height => ControlSolutionService.OUTDOOR_HEIGHT;

        public override Rect BoundingBox
        {
            get
            {
                // Fills the region on first access, so layout that reads the bounding box before
                // any Update still gets a position.
                if (m_region.IsEmpty)
                {
                    UpdateRegion();
                }
                return m_region;
            }
        }

        public override Rect Rect
        {
            get
            {
                // Ensures UpdateRegion has run before base.Rect is read.
                if (m_region.IsEmpty)
                    UpdateRegion();
                return base.Rect;
            }
        }

        /// <summary>
        /// Created once in Update, and only when the group has an image source.
        /// </summary>
        Image m_iconImage;
        /// <summary>
        /// Read from the group model on every access, so a group without an image gives null and no
        /// icon is drawn.
        /// </summary>
        public override ImageSource IconImageSource => ErvGroup.ERVGroup.ImageSource;

        public override string Label0 => ErvGroup.ERVGroup.Name;

        /// <summary>
        /// Shows the count of ERVs in the group, e.g. "ERV : 3".
        /// </summary>
        public override string Label1 => $"ERV : {ErvGroup.ErvList.Count}";

        public override void UpdateRegion()
        {
            m_region = CellRegion;
            // The block is drawn above the cell's top edge, lifted by its own height plus the
            // bottom margin.
            m_region.Y -= (Height + ControlSolutionService.OUTDOOR_BOTTOM_MARGIN);
            // With a cell top of 200, Height 40 and a bottom margin of 10, Y becomes 150 and the
            // block's bottom edge sits 10 above the cell.
            m_region.Width = Width;
            m_region.Height = Height;
            // X and Y hold the lifted top-left corner, which Update copies into m_block_bound.
            X = m_region.X;
            Y = m_region.Y;
        }

        Rectangle m_selectionMark;
        public override void Update()
        {
            // The region is refreshed before the modules check, so the bounding box stays current
            // even when nothing is drawn.
            UpdateRegion();

            //dont update if have child
            if (ErvGroup.HasModules)
                return;

            base.Update();
            m_block_bound = new Rect(X, Y, Width, Height);

            // Built only on the first Update that has an image; later calls reuse it without
            // refreshing its source or size.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height
                };
                Board.Children.Add(m_iconImage);
            }

            // Added after the icon and given no fill, so its outline draws over the icon without
            // hiding it.
            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD),
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_selectionMark);
            }

            // Applies the current selection colour once the rectangle exists, since
            // OnIsSelectedChanged sets its stroke.
            OnIsSelectedChanged();
        }

        protected override void UpdateLabel()
        {
            // Each call creates, removes or repositions its own text block; the two are
            // independent.
            UpdateLabel0();
            UpdateLabel1();
        }

        void UpdateLabel0()
        {
            //update label
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock { FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    // ZIndex 10 lifts the label above the icon and rectangle, which keep the
                    // default ZIndex of 0.
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                // Removes the block from the board when the label becomes null, so no stale text
                // is left behind.
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            // Both labels are anchored 2 right of the block at its bottom; label 0 is lifted two
            // text heights and label 1 one, so they stack with label 1 lower.
            var pt = new Point(Width + 2, Height);
            {
                //position
                if (m_label0 != null)
                {
                    //content
                    var text = Label0;
                    var textSize = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                    // The measured width is padded by one font size; at font size 10 a text
                    // measuring 50 wide gets a block 60 wide.
                    textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;

                    ////update text
                    m_label0.Text = text;

                    //layout
                    m_label0.Width = textSize.Width;
                    m_label0.Height = textSize.Height;
                    // With Height 40 and a text height of 12, label 0's top is 40 - 24 = 16 and
                    // label 1's top is 28, so label 1's bottom meets the block's bottom edge.
                    var r = new Rect
                    {
                        X = pt.X,
                        Y = pt.Y - textSize.Height * 2,

                        Width = textSize.Width,
                        Height = textSize.Height,
                    };
                    m_label0.RenderTransform = new TranslateTransform(r.X, r.Y);
                }
            }
        }

        void UpdateLabel1()
        {
            //update label
            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock { FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    m_label1.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            var pt = new Point(Width + 2, Height);
            {
                //position
                if (m_label1 != null)
                {
                    //content
                    var text = Label1;
                    var textSize = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                    textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;

                    ////update text
                    m_label1.Text = text;

                    //layout
                    m_label1.Width = textSize.Width;
                    m_label1.Height = textSize.Height;
                    // Lifted by one text height only, placing this label directly under label 0.
                    var r = new Rect
                    {
                        X = pt.X,
                        Y = pt.Y - textSize.Height,

                        Width = textSize.Width,
                        Height = textSize.Height,
                    };
                    m_label1.RenderTransform = new TranslateTransform(r.X, r.Y);
                }
            }
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            // Red marks a selected group; otherwise the stroke returns to the same board colour
            // the rectangle was created with.
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD);
        }

        /// <summary>
        /// Channels of this group are never shown on the board.
        /// </summary>
        protected override bool IsChannelVisible(C_Channel channel)
        {
            return false;
        }

        protected override void OnMouseEnter()
        {
            // Enter and leave both pass the selection rectangle to DefaultMarkIsOver before the
            // base handler runs.
            DefaultMarkIsOver(m_selectionMark);
            base.OnMouseEnter();
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
            base.OnMouseLeave();
        }


        /// <summary>
        /// Groups cannot be deleted from the board.
        /// </summary>
        protected override bool CanDelete()
        {
            return false;
        }

        protected override bool CanMoveUp()
        {
            // Whether the group can move is decided by the group model, not by the presenter.
            return ErvGroup.CanMoveUp();
        }

        protected override bool CanMoveDown()
        {
            return ErvGroup.CanMoveDown();
        }

        protected override void OnMoveDn()
        {
            // The model method is MoveDown, while the overridden hook is named OnMoveDn.
            ErvGroup.MoveDown();
        }

        protected override void OnMoveUp()
        {
            ErvGroup.MoveUp();
        }
    }
}
