/*
 * Draws one outdoor module on the control-solution board as an icon framed by a selection
 * rectangle, with up to two text labels to its right. Its place is derived from the owning cell's
 * region: each module is shifted one slot to the right by its module number and raised above the
 * cell. Update computes that region first, then creates the icon and frame once and reapplies the
 * selection colour. Deleting a single module is refused, and move requests are passed to the
 * parent C_OutDoor, which must be the module's parent for Label1 and the move operations.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;
using Elravex.DVM.Datas;
using Elravex.DVM.Models;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Image = System.Windows.Controls.Image;



namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenter()]
    public class C_OutDoorModulePresenter : C_NodePresenter
    {
        public C_OutDoorModule OutDoorModule { get { return Node as C_OutDoorModule; } }

        private Image m_iconImage;
        private Rectangle m_selectionMark;

        public override ImageSource IconImageSource
        {
            get { return OutDoorModule.OutDoorData.ImageSource; }
        }
        public override double Width
        {
            get { return ControlSolutionService.OUTDOOR_MODULE_WIDTH; }
        }
        public override double Height
        {
            get { return ControlSolutionService.OUTDOOR_MODULE_HEIGHT; }
        }
        public override Rect BoundingBox
        {
            get
            {
                // The region is computed on the first query while it is still empty; later reads
                // return the cached rectangle until UpdateRegion runs again.
                if (m_region.IsEmpty)
                {
                    UpdateRegion();
                }
                return m_region;
            }

        }

        public override string Label0 { get { return OutDoorModule.Model; } }
        public override string Label1
        {
            get
            {
                // Only the module at index 0 shows the parent outdoor unit's name, so a row of
                // modules is labelled once.
                if (OutDoorModule.ModuleNumber== 0)
                {
                    return (OutDoorModule.Parent as C_OutDoor).DvmData.Name;
                }
                else return null;
            }
        }

        public override void Update()
        {
            // The region is computed first so that X and Y are current when m_block_bound is built
            // below.
            UpdateRegion();
            base.Update();
            m_block_bound = new Rect(X, Y, Width, Height);
            // The icon is created only once; later updates do not replace its source or size.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image() { Source = IconImageSource, Width = Width, Height = Height };
                Board.Children.Add(m_iconImage);
            }
            if(m_selectionMark == null)
            {
                m_selectionMark = new Rectangle() { Width = Width, Height = Height, Stroke = new SolidColorBrush(ControlSolutionService.COLOR_OUDOOR_BOARD), StrokeThickness = 1 };
                Board.Children.Add(m_selectionMark);
            }

            // This reapplies the stroke so that a newly created frame matches the current
            // selection state.
            OnIsSelectedChanged();
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            // A new brush is made on each call: red when selected, the board colour otherwise.
            if (IsSelected) m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else m_selectionMark.Stroke = new SolidColorBrush(ControlSolutionService.COLOR_OUDOOR_BOARD);
        }
        protected override void OnMouseEnter()
        {
            // Enter and leave both pass the same frame to DefaultMarkIsOver, which decides its
            // look.
            DefaultMarkIsOver(m_selectionMark);
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        public override void UpdateRegion()
        {
            // Modules sit side by side, each one slot of module width plus span further right.
            // With width 60, span 10 and module number 2, X moves 140 to the right. The top is
            // lifted by the module height plus the bottom margin above the cell's top.
            int moduleNumber = OutDoorModule.ModuleNumber;
            m_region = CellRegion;
            m_region.X = m_region.X + (ControlSolutionService.OUTDOOR_MODULE_WIDTH + ControlSolutionService.OUTDOOR_MODULE_SPAN) * moduleNumber;
            m_region.Y -= Height + ControlSolutionService.OUTDOOR_BOTTOM_MARGIN;
            m_region.Width = Width;
            m_region.Height = Height;

            // X and Y are copied from the region so that later drawing uses the same position.
            X = m_region.X;
            Y = m_region.Y;
        }


        protected override void UpdateLabel()
        {
            UpdateLabel0();
            UpdateLabel1();
        }

        private void UpdateLabel0()
        {
            /// 레이블 0
            if (Label0 != null)
            {
                // The label is created once, with ZIndex 10 so it is drawn above children left at
                // the default ZIndex of 0.
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock() 
                    { 
                        FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = System.Windows.TextAlignment.Left
                    };
                    m_label0.SetValue(Panel.ZIndexProperty,10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                // When Label0 becomes null, the text block is taken off the board so no stale text
                // stays.
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }
             // This is the anchor two units right of the module width and at its height; the
             // label's bottom edge is placed here.
             Point p0 = new Point(Width + 2, Height);

            if (m_label0 != null)
            {
                string text = Label0;
                Size size = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                // The text is widened by one font size as padding beyond the measured text.
                size.Width += ControlSolutionService.LABEL_FONT_SIZE;
                m_label0.Text = text;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // Subtracting one text height puts the bottom of the label at the anchor. With
                // Height 40 and a text height of 16, the top lands at Y 24.
                Rect r0 = new Rect() { X = p0.X, Y = p0.Y - size.Height, Width = size.Width, Height = size.Height };

                m_label0.RenderTransform = new TranslateTransform(r0.X, r0.Y);
            }
        }
        private void UpdateLabel1()
        {
            /// 레이블 1
            if (Label1 != null)
            {
                // Label1 follows the same create-once and remove-when-null rules as Label0.
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock() 
                    { 
                        FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = System.Windows.TextAlignment.Left
                    };
                    m_label1.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }
             Point p0 = new Point(Width + 2, Height);

            if (m_label1 != null)
            {
                string text = Label1;
                Size size = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                size.Width += ControlSolutionService.LABEL_FONT_SIZE;
                m_label1.Text = text;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                // Subtracting twice the text height stacks this label one line above Label0. With
                // Height 40 and a text height of 16, its top lands at Y 8.
                Rect r0 = new Rect() { X = p0.X, Y = p0.Y - size.Height*2, Width = size.Width, Height = size.Height };

                m_label1.RenderTransform = new TranslateTransform(r0.X, r0.Y);
            }
        }
        #region Can Opertaion
        protected override bool CanDelete()
        {
            // A module cannot be deleted on its own.
            return false;
        }

        protected override bool CanMoveDown()
        {
            // Moves act on the parent outdoor unit, so all of its modules move together.
            return (OutDoorModule.Parent as C_OutDoor).CanMoveDown();
        }

        protected override bool CanMoveUp()
        {
            return (OutDoorModule.Parent as C_OutDoor).CanMoveUp();
        }

        protected override void OnMoveDn()
        {
            (OutDoorModule.Parent as C_OutDoor).MoveDown();
        }

        protected override void OnMoveUp()
        {
            (OutDoorModule.Parent as C_OutDoor).MoveUp();
        }

        #endregion
    }

}
