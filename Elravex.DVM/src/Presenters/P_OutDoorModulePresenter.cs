/*
 * Draws one module of a multi-module outdoor unit on the piping board, centred on its node
 * location X, Y. Update resets the region to the icon box and creates the icon and selection
 * outline once, shifted by half their size so they are centred. It also records the CAD block
 * bound and refreshes the selection colour. UpdateLabel places the model above the icon and widens
 * the region to cover it. For CAD export, a module without a block name is written as a closed
 * outline of the same box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// Piping presenter for one module of a multi-module outdoor unit: its icon centred on the
    /// node's location, with the model above it. The location is the one the layout stored
    /// (LocX, LocY), so the module pipes meet the module's bottom edge at Y + Height / 2.
    /// </summary>
    [XElementPresenter]
    public class P_OutDoorModulePresenter : P_NodePresenter
    {
        Image m_iconImage;
        Rectangle m_selectionMark;

        public P_OutDoorModule Module { get { return Element as P_OutDoorModule; } }

        public override double Width
        {
            get { return PipingService.OUTDOOR_MODULE_WIDTH; }
        }

        public override double Height
        {
            get { return PipingService.OUTDOOR_MODULE_HEIGHT; }
        }

        public override string Label0
        {
            get { return Module.DvmData == null ? null : Module.DvmData.Model; }
        }

        public override ImageSource IconImageSource
        {
            get
            {
                if (Module.DvmModule != null && Module.DvmModule.ImageSource != null)
                    return Module.DvmModule.ImageSource;
                return base.IconImageSource;
            }
        }

        /// <summary>
        /// Centred on the node origin, as the outdoor unit's own icon.
        /// </summary>
        public override Rect Rect
        {
            // This box is local to the node, unlike UpdateRegion's absolute box: a module 60 wide
            // and 40 high spans from -30,-20 to 30,20.
            get { return new Rect(-Width / 2, -Height / 2, Width, Height); }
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
            // Absolute counterpart of Rect: the same box shifted by the node location.
            m_region = new Rect(X - Width / 2, Y - Height / 2, Width, Height);
        }

        public override void Update()
        {
            // Resetting the region first drops the label union from an earlier pass, so the region
            // does not keep growing over repeated Updates.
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
                // The half-size shift puts the icon's centre on the node origin, matching Rect.
                m_iconImage.RenderTransform = new TranslateTransform(-Width / 2, -Height / 2);
                Board.Children.Add(m_iconImage);
            }
            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeThickness = 1
                };
                m_selectionMark.RenderTransform = new TranslateTransform(-Width / 2, -Height / 2);
                Board.Children.Add(m_selectionMark);
            }
            // The CAD block takes the same centred box in absolute coordinates.
            m_block_bound = new Rect(X - Width / 2, Y - Height / 2, Width, Height);
            // Sets the outline's colour from the current selection.
            OnIsSelectedChanged();
        }

        /// <summary>
        /// The model is centred over the icon, two units above its top edge.
        /// </summary>
        protected override void UpdateLabel()
        {
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock
                    {
                        FontSize = PipingService.LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Center
                    };
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                // A label whose text became null is removed from the board and forgotten, so it is
                // rebuilt if a model appears later.
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            if (m_label0 != null)
            {
                var text = Label0;
                var size = MeasureTextSize(text, PipingService.LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                size.Width += PipingService.LABEL_FONT_SIZE;
                m_label0.Text = text;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // Example: a text 12 high over an icon 40 high gets Y = -20 - 2 - 12 = -34, so its
                // bottom stays 2 above the icon's top at -20; X centres it on the node.
                var bound = new Rect(-size.Width / 2, -Height / 2 - 2 - size.Height, size.Width, size.Height);
                m_label0.RenderTransform = new TranslateTransform(bound.X, bound.Y);
                bound.X += X;
                bound.Y += Y;
                // The bound is moved to absolute coordinates and merged into the region, so
                // BoundingBox covers the label as well as the icon.
                m_region = Rect.Union(m_region, bound);
            }
        }

        protected override void OnIsSelectedChanged()
        {
            // Until Update has built the outline there is nothing to restyle.
            if (m_selectionMark == null)
                return;
            if (IsSelected) m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else m_selectionMark.Stroke = new SolidColorBrush(Colors.Gray);
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        /// <summary>
        /// Modules belong to their outdoor unit; they offer no menu of their own.
        /// </summary>
        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled keeps WPF from opening any context menu for the module.
            e.Handled = true;
        }

        public override void Clear()
        {
            base.Clear();
            // Only the references are dropped; the next Update builds the icon and outline again
            // because it creates them only when they are null.
            m_iconImage = null;
            m_selectionMark = null;
        }

        internal override List<CadEntity> GetCadEntities()
        {
            // A null list from the base is replaced, so the outline below can always be added.
            var entities = base.GetCadEntities() ?? new List<CadEntity>();
            // Without a block name the module is exported as its closed outline.
            if (Node.Block == null)
            {
                // The outline uses the same absolute box as UpdateRegion; repeating TopLeft as the
                // fifth point closes the polyline.
                var r = new Rect(X - Width / 2, Y - Height / 2, Width, Height);
                entities.Add(new CadPLine
                {
                    Node = Node,
                    Points = new List<Point> { r.TopLeft, r.TopRight, r.BottomRight, r.BottomLeft, r.TopLeft }
                });
            }
            return entities;
        }
    }
}
