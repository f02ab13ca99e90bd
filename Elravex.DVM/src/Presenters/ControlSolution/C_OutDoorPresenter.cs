/*
 * Draws an outdoor unit on the control diagram board. It places the unit's box above its cell,
 * adds an icon image and a selection outline to the board once, and sets the name and model labels
 * beside it. BoundingBox and Rect compute the region lazily while it is still empty, and every
 * Update recomputes it, which also moves X and Y. Selection and hover restyle the same outline.
 * Moving up or down is passed to the model, and deleting is refused.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Views.Presenters;

using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Outdoor unit of the control diagram: its icon sits on top of its cell (lifted by its height
    /// and the bottom margin), name and model to its right. A unit with modules draws nothing
    /// itself; its module presenters draw the icons, and its region stays where the first module
    /// is.
    /// </summary>
    [XElementPresenter]
    public class C_OutDoorPresenter : C_NodePresenter
    {
        Image m_iconImage;
        Rectangle m_selectionMark;

        public C_OutDoor OutDoor => Node as C_OutDoor;

        /// <summary>
        /// With image rate on and an icon present, the base width is used; otherwise, including
        /// when there is no icon, the fixed outdoor width applies.
        /// </summary>
        public override double Width => UseImageRate && IconImageSource != null //icon rate
            ? base.Width
            : ControlSolutionService.OUTDOOR_WIDTH;

        public override double Height => ControlSolutionService.OUTDOOR_HEIGHT;

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        public override Rect Rect
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                // Computing the region first sets X and Y before the base rectangle is read.
                return base.Rect;
            }
        }

        public override ImageSource IconImageSource
        {
            get { return OutDoor.OutDoorData == null ? null : OutDoor.OutDoorData.ImageSource; }
        }

        public override string Label0 => OutDoor.DvmData == null ? null : OutDoor.DvmData.Name;

        public override string Label1 => OutDoor.DvmData == null ? null : OutDoor.DvmData.Model;

        public override void UpdateRegion()
        {
            m_region = CellRegion;
            // Example: a cell at Y 100, with Height 40 and a bottom margin of 10, puts the box at
            // Y 50, so the box ends 10 above the cell's top.
            m_region.Y -= (Height + ControlSolutionService.OUTDOOR_BOTTOM_MARGIN);
            m_region.Width = Width;
            m_region.Height = Height;
            X = m_region.X;
            Y = m_region.Y;
        }

        public override void Update()
        {
            // The region is refreshed even for a unit with modules, before the early return, so
            // BoundingBox stays current.
            UpdateRegion();

            // The modules stand for the unit.
            if (OutDoor.HasModules)
                return;

            base.Update();
            // The CAD block bound uses the absolute box that UpdateRegion has just set.
            m_block_bound = new Rect(X, Y, Width, Height);

            // Icon and outline are created only once and kept until Clear; an icon that is missing
            // at first is added by a later Update once an image source exists.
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

            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(ControlSolutionService.COLOR_OUDOOR_BOARD),
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_selectionMark);
            }

            // Applies the current selection colour to the outline just created.
            OnIsSelectedChanged();
        }

        /// <summary>
        /// Both labels are anchored 2 right of the icon at its bottom; label 0 is lifted two text
        /// heights and label 1 one, so the name stands over the model.
        /// </summary>
        protected override void UpdateLabel()
        {
            m_label0 = UpdateLabel(m_label0, Label0, 2);
            m_label1 = UpdateLabel(m_label1, Label1, 1);
        }

        TextBlock UpdateLabel(TextBlock label, string text, int lines)
        {
            if (text == null)
            {
                // A null text removes any existing label from the board and returns null, so the
                // caller's field is cleared as well.
                if (label != null)
                    Board.Children.Remove(label);
                return null;
            }
            if (label == null)
            {
                label = new TextBlock { FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                label.SetValue(Panel.ZIndexProperty, 10);
                Board.Children.Add(label);
            }
            var textSize = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, label.FontFamily.GetTypefaces().First());
            textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;
            label.Text = text;
            label.Width = textSize.Width;
            label.Height = textSize.Height;
            // Example: with Height 40 and a text height of 12, label 0 sits at 16 and label 1 at
            // 28, so the model's bottom meets the icon's bottom at 40.
            label.RenderTransform = new TranslateTransform(Width + 2, Height - textSize.Height * lines);
            return label;
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            if (m_selectionMark == null)
                return;
            // A new brush is made on each change; red marks selection and the board colour marks
            // everything else.
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(ControlSolutionService.COLOR_OUDOOR_BOARD);
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
            base.OnMouseLeave();
        }

        public override void Clear()
        {
            base.Clear();
            // Only the references are dropped; Update creates the icon and outline again because
            // it builds them only when they are null.
            m_iconImage = null;
            m_selectionMark = null;
        }

        /// <summary>
        /// The units come from the piping; they are moved, never deleted, here.
        /// </summary>
        protected override bool CanDelete()
        {
            return false;
        }

        protected override bool CanMoveUp()
        {
            // Whether the unit can move is decided by the model.
            return OutDoor.CanMoveUp();
        }

        protected override bool CanMoveDown()
        {
            return OutDoor.CanMoveDown();
        }

        protected override void OnMoveUp()
        {
            OutDoor.MoveUp();
        }

        protected override void OnMoveDn()
        {
            OutDoor.MoveDown();
        }
    }
}
