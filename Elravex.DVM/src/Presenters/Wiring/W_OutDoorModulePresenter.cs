/*
 * Draws one module of a multi-module outdoor unit on the wiring board, with its box anchored at X,
 * Y by the top-left corner. Update skips disposed modules, resets the region and creates the icon
 * and selection outline once at zero offset. It then refreshes the selection colour. UpdateLabel
 * puts the model to the right of the box and widens the region in place to include it. Hover and
 * selection restyle the same outline.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    /// <summary>
    /// One module of a multi-module outdoor unit in the wiring diagram: its icon with its top-left
    /// corner at the location the layout gives it (WiringDocumentPresenter.UpdateLayout), and the
    /// model beside its bottom-right corner.
    /// </summary>
    [XElementPresenter]
    public class W_OutDoorModulePresenter : W_NodePresenter
    {
        private Image m_iconImage;
        protected Rectangle m_selectionMark;

        public W_OutDoorModule OutDoorModule
        {
            get { return Element as W_OutDoorModule; }
        }

        public override double Width
        {
            get { return WiringService.OUTDOOR_MODULE_WIDTH; }
        }

        public override double Height
        {
            get { return WiringService.OUTDOOR_MODULE_HEIGHT; }
        }

        public override string Label0
        {
            get { return OutDoorModule.DvmData == null ? null : OutDoorModule.DvmData.Model; }
        }

        public override ImageSource IconImageSource
        {
            get
            {
                // A module with no image data gets no icon; Update still draws the outline.
                if (OutDoorModule == null || OutDoorModule.DvmModule == null)
                    return null;
                return OutDoorModule.DvmModule.ImageSource;
            }
        }

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        public override void UpdateRegion()
        {
            // Unlike the piping module, this box is not centred: X and Y are its top-left corner.
            m_region = new Rect(X, Y, Width, Height);
        }

        public override void Update()
        {
            // A disposed module is left untouched: neither its region nor its board children
            // change.
            if (OutDoorModule.IsDisposed)
                return;
            // Resetting before base.Update drops a label union from a previous pass, so the region
            // does not grow over repeated updates.
            UpdateRegion();
            base.Update();

            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height
                };
                // The zero offset keeps the icon's top-left corner on the node location, matching
                // UpdateRegion.
                m_iconImage.RenderTransform = new TranslateTransform(0, 0);
                Board.Children.Add(m_iconImage);
            }
            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(WiringService.COLOR_MODULE_BOARD),
                    StrokeThickness = 1,
                };
                m_selectionMark.RenderTransform = new TranslateTransform(0, 0);
                Board.Children.Add(m_selectionMark);
            }
            OnIsSelectedChanged();
        }

        /// <summary>
        /// Bottom-aligned to the module's bottom-right corner with a 3-unit gap, in the span that
        /// separates it from the next module.
        /// </summary>
        protected override void UpdateLabel()
        {
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock
                    {
                        FontSize = WiringService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    m_label0.SetValue(Canvas.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                // A label whose text became null leaves the board and the field is cleared, so a
                // later model creates a fresh label.
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            if (m_label0 != null)
            {
                string txt = Label0;
                Size size = MeasureTextSize(txt, WiringService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                // The width gets one font size of padding beyond the measured text.
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label0.Text = txt;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // Example: with Height 40 and a text 14 high, the label's top is at 26 and its
                // bottom at 40, level with the module's bottom.
                Rect region = new Rect
                {
                    X = Width + 3,
                    Y = Height - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                m_label0.RenderTransform = new TranslateTransform(region.X, region.Y);
                region.X += X;
                region.Y += Y;
                // Rect.Union called on the field changes m_region in place, so the region grows to
                // cover the label.
                m_region.Union(region);
            }
        }

        protected override void OnIsSelectedChanged()
        {
            // There is nothing to restyle until Update has built the outline.
            if (m_selectionMark == null)
                return;
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(WiringService.COLOR_MODULE_BOARD);
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        public override void Clear()
        {
            base.Clear();
            // Only the references are dropped; the next Update builds the icon and outline anew,
            // since it creates them only when they are null.
            m_iconImage = null;
            m_selectionMark = null;
        }
    }
}
