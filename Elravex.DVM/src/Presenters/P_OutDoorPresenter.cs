/*
 * Draws an outdoor unit on the piping board in one of two modes chosen by HasModules: a single
 * centred icon with a hidden red selection frame, or a dashed, tinted container box sized from the
 * pipe layout's module count. UpdateRegion puts the node-relative box for the current mode into
 * the shared m_region. UpdateLabel moves that box to board coordinates and widens it to cover
 * three stacked labels: name, a caption and capacities. Update runs UpdateRegion before
 * base.Update and builds each mode's visuals once, reusing them on later calls. Selection and
 * hover restyle the same m_selectionMark, and in module mode CAD export adds the container outline
 * as a closed polyline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters
{
    [XElementPresenter]
    public class P_OutDoorPresenter : P_NodePresenter
    {
        #region properties
        /// <summary>
        /// Shown only in single-icon mode. Created on the first Update that finds IconImageSource
        /// set, then reused.
        /// </summary>
        Image m_iconImage;
        /// <summary>
        /// One rectangle serves both modes: a hidden red frame around the icon, or the dashed
        /// container box when the unit has modules. The selection and hover handlers restyle it, so
        /// they rely on Update having created it first.
        /// </summary>
        Rectangle m_selectionMark;
        #endregion
        /// <summary>
        /// Null when the bound element is not a P_OutDoor; the members below dereference it without
        /// a check.
        /// </summary>
        public P_OutDoor OutDoor { get { return Element as P_OutDoor; } }

        /// <summary>
        /// Fixed icon size from PipingService that does not depend on the module count; module mode
        /// sizes itself with ModulesContainerBox instead.
        /// </summary>
        public override double Width
        {
            get { return Services.PipingService.OUTDOOR_WIDTH; }
        }

        public override double Height
        {
            get { return Services.PipingService.OUTDOOR_HEIGHT; }
        }

        /// <summary>
        /// Reads as the name followed by the model in parentheses.
        /// </summary>
        public override string Label0
        {
            get { return string.Format("{0}({1})",this.OutDoor.DvmData.Name,this.OutDoor.DvmData.Model); }
        }

        public override string Label1
        {
            get { return "Cooling Capa / Heating Capa"; }
        }
        /// <summary>
        /// Capacity line in which each figure is followed by its revised figure in parentheses, as
        /// formatted by CapacityToDisplay, giving A(B)U / C(D)U where U is the returned unit
        /// suffix.
        /// </summary>
        public override string Label2
        {
            get
            {
                double cCap = this.OutDoor.CCap;
                double hCap=this.OutDoor.HCap;
                // Every CapacityToDisplay call overwrites unitString, so the suffix printed is the
                // one from the last value formatted: scCap in the cooling-only form, shCap
                // otherwise.
                string unitString="";
                double scCap = 0;
                double shCap = 0;
                // The revised cooling and heating capacities for this DvmID come back through the
                // ref arguments; they stay 0 if the call does not assign them.
                Services.DvmLayoutCaller.GetOutdoorReviceCapacity(this.OutDoor.DvmID,
                    ref scCap, ref shCap);
                // A heating capacity of zero or less is treated as cooling-only, so the heating
                // half and the slash are left out.
                if (hCap <= 0) 
                {
                    return
                        string.Format("{0}({1}){2}",
                        DVMService.Instance.CapacityToDisplay(cCap, out unitString),
                        DVMService.Instance.CapacityToDisplay(scCap, out unitString),
                        unitString);
                }
                // Arguments 0 to 3 are cooling, revised cooling, heating and revised heating;
                // argument 4 is the shared unit suffix.
                return
                    string.Format("{0}({1}){4} / {2}({3}){4}",
                    DVMService.Instance.CapacityToDisplay(cCap, out unitString),
                    DVMService.Instance.CapacityToDisplay(scCap, out unitString),
                    DVMService.Instance.CapacityToDisplay(hCap, out unitString),
                    DVMService.Instance.CapacityToDisplay(shCap, out unitString),
                    unitString);
            }
        }

        /// <summary>
        /// Icon box centred on the node origin in node-relative coordinates; for example, a width
        /// of 40 gives X from -20 to 20.
        /// </summary>
        public override Rect Rect
        {
            get
            {
                return new Rect()
                {
                    X = -Width / 2,
                    Y = -Height / 2,
                    Width = Width,
                    Height = Height
                };
            }
        }
        /// <summary>
        /// Fills m_region only when it is empty. Otherwise it returns whatever UpdateRegion and
        /// UpdateLabel last left there, which after UpdateLabel is in board coordinates and
        /// includes the labels.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        /// <summary>
        /// Resets m_region to the node-relative box of the current mode, dropping any label
        /// extension or board offset added by an earlier UpdateLabel.
        /// </summary>
        public override void UpdateRegion()
        {
            if (this.OutDoor.HasModules)
            {
                m_region = ModulesContainerBox();
            }
            else
            {
                m_region = this.Rect;
            }
        }

        /// <summary>
        /// Container box around the modules, extending left and up from the node origin. Example
        /// with 3 modules, module width 40 and horizontal margin 10: width = 120 + 10*4 = 160 and X
        /// = -160 + 20 + 10 = -130, so the box runs from -130 to 30. With module height 60 and
        /// vertical margin 20: height = 60 + 30 = 90 and Y = -90 + 10 = -80, so it ends at 10.
        /// </summary>
        public Rect ModulesContainerBox()
        {
            var moduleSize = this.OutDoor.PipeLayout.Modules.Count;
            double modulesHorzMargin = Services.PipingService.OUTDOOR_MODULE_HORZ_MARGIN;
            double modulesVertMargin = Services.PipingService.OUTDOOR_MODULE_VERT_MARGIN;
            double modulesWidth = Services.PipingService.OUTDOOR_MODULE_WIDTH;
            double modulesHeight = Services.PipingService.OUTDOOR_MODULE_HEIGHT;
            double width = modulesWidth * moduleSize + modulesHorzMargin * (moduleSize + 1);
            // The height covers a single row of modules whatever the count, plus one and a half
            // vertical margins.
            double height = modulesHeight + modulesVertMargin * 1.5;

            return new Rect()
            {
                X = -width + modulesWidth * 0.5 + modulesHorzMargin,
                Y = -height + modulesVertMargin / 2,
                Width = width,
                Height = height
            };
        }
        /// <summary>
        /// Refreshes m_region first, so that anything base.Update reads from it, and the later
        /// label layout, start from the current mode's node-relative box.
        /// </summary>
        public override void Update()
        {
            UpdateRegion();
            if (this.OutDoor.HasModules)
                this.ZOrder = -5;
            base.Update();
            if (OutDoor.HasModules)
            {
                ShowModuleContainer();
            }
            else
            {
                // If IconImageSource is still null, the icon is not created and the next Update
                // tries again.
                if (m_iconImage == null && IconImageSource != null)
                {
                    m_iconImage = new Image()
                    {
                        Source = IconImageSource,
                        Width = Width,
                        Height = Height
                    };
                    // Shifts the image back by half its size so it is centred on the node origin,
                    // matching Rect.
                    m_iconImage.RenderTransform = new TranslateTransform()
                    {
                        X = -Width / 2,
                        Y = -Height / 2
                    };
                    this.Board.Children.Add(m_iconImage);
                }
                if (m_selectionMark == null)
                {
                    // Hidden until the node is selected; in this mode OnIsSelectedChanged only
                    // toggles its visibility.
                    m_selectionMark = new Rectangle()
                    {
                        Width = Width,
                        Height = Height,
                        Stroke = new SolidColorBrush(Colors.Red),
                        StrokeThickness = 1,
                        Visibility = System.Windows.Visibility.Hidden
                    };
                    m_selectionMark.RenderTransform = new TranslateTransform()
                    {
                        X = -Width / 2,
                        Y = -Height / 2
                    };
                    this.Board.Children.Add(m_selectionMark);
                }
                // m_block_bound is the icon box in board coordinates; for example, a node at (100,
                // 50) with a 40 by 30 icon gives X 80 and Y 35.
                this.m_block_bound = new Rect
                {
                    X = X - Width / 2,
                    Y = Y - Height / 2,
                    Width = Width,
                    Height = Height
                };
                // Applies the current selection state to the mark just created or reused.
                OnIsSelectedChanged();
            }

        }
        /// <summary>
        /// Creates the dashed gray container with a translucent light fill at ModulesContainerBox's
        /// node-relative position. An existing mark is left unchanged.
        /// </summary>
        void ShowModuleContainer()
        {
            var box = ModulesContainerBox();
            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle()
                {
                    Width = box.Width,
                    Height = box.Height,
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeDashArray = new DoubleCollection(new Double[] { 2, 2 }),
                    Fill = new SolidColorBrush(new Color() { A = 100, R = 220, G = 220, B = 255 }),
                    StrokeThickness = 1
                };
                m_selectionMark.RenderTransform = new TranslateTransform()
                {
                    X = box.X,
                    Y = box.Y
                };
                this.Board.Children.Add(m_selectionMark);
            }
        }
        /// <summary>
        /// Creates, removes and places three text blocks stacked upwards from the top-left of the
        /// node's box: Label2 sits directly above the box, Label1 above Label2, and Label0 on top.
        /// It expects m_region to still hold UpdateRegion's node-relative box. Each call offsets
        /// m_region by (X, Y) and then unions each label's board-space bounds into it.
        /// </summary>
        protected override void UpdateLabel()
        {
            if (this.Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    // Only Label0 is raised to ZIndex 10 within the board panel.
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    this.Board.Children.Add(m_label0);
                }
            }
            else
            {
                // A label that becomes null has its text block removed from the board and cleared,
                // so it can be rebuilt if the label returns.
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            if (this.Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                        Foreground = new SolidColorBrush(Colors.Blue)
                    };
                    this.Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            if (this.Label2 != null)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    this.Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null)
                    Board.Children.Remove(m_label2);
                m_label2 = null;
            }
            // Captured before the offset, because label positions are node-relative while m_region
            // becomes board coordinates on the next line.
            var initPoint = m_region.TopLeft;
            m_region.Offset(X, Y);
            string labelString;
            Size size;
            Rect labelBounding;
            if (m_label2 != null)
            {
                labelString = this.Label2;
                // Each block is sized to its measured text, so the bounds unioned into m_region
                // match what is drawn.
                size = MeasureTextSize(labelString, Services.PipingService.INDOOR_LABEL_FONT_SIZE, m_label2.FontFamily.GetTypefaces().First());
                m_label2.Text = labelString;
                m_label2.Width = size.Width;
                m_label2.Height = size.Height;
                // Example: a box top at -20 and a text height of 12 put Label2 at Y -32; a 12-high
                // Label1 then lands at -44 and Label0 at -56.
                labelBounding = new Rect
                {
                    X = initPoint.X,
                    Y = initPoint.Y - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                // The render transform stays node-relative; only the copy unioned into m_region is
                // moved to board coordinates.
                m_label2.RenderTransform = new TranslateTransform(labelBounding.X, labelBounding.Y);
                //relative->absoluate
                labelBounding.X += X;
                labelBounding.Y += Y;
                this.m_region = Rect.Union(m_region, labelBounding);
            }
            if (m_label1 != null)
            {
                labelString = this.Label1;
                size = MeasureTextSize(labelString, Services.PipingService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                m_label1.Text = labelString;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                // Moves up by Label2's height when Label2 exists, so Label1 stacks above it
                // instead of overlapping it.
                labelBounding = new Rect
                {
                    X = initPoint.X,
                    Y = initPoint.Y - size.Height - (m_label2 != null ? m_label2.Height : 0),
                    Width = size.Width,
                    Height = size.Height
                };
                m_label1.RenderTransform = new TranslateTransform(labelBounding.X, labelBounding.Y);
                //relative->absoluate
                labelBounding.X += X;
                labelBounding.Y += Y;
                this.m_region = Rect.Union(m_region, labelBounding);
            }
            if (this.m_label0 != null)
            {
                labelString = this.Label0;
                size = MeasureTextSize(labelString, Services.PipingService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                m_label0.Text = labelString;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // Climbs past whichever of Label2 and Label1 exist.
                labelBounding = new Rect
                {
                    X = initPoint.X,
                    Y = initPoint.Y - size.Height - (m_label2 != null ? m_label2.Height : 0)
                        - (m_label1 != null ? m_label1.Height : 0),
                    Width = size.Width,
                    Height = size.Height
                };
                m_label0.RenderTransform = new TranslateTransform(labelBounding.X, labelBounding.Y);
                //relative->absoluate
                labelBounding.X += X;
                labelBounding.Y += Y;
                this.m_region = Rect.Union(m_region, labelBounding);
            }
        }
        /// <summary>
        /// Marking the event handled stops WPF from opening a context menu for this node.
        /// </summary>
        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Requires m_selectionMark, which Update creates in both modes. With modules the container
        /// stays visible and only its dashed stroke switches between red and gray. Without modules
        /// the red frame is shown or hidden.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            if (OutDoor.HasModules)
            {
                this.m_selectionMark.StrokeDashArray = new System.Windows.Media.DoubleCollection(new Double[] { 2, 2 });
                if (this.IsSelected) m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
                else m_selectionMark.Stroke = new SolidColorBrush(Colors.Gray);
            }
            else
            {
                if (this.IsSelected) m_selectionMark.Visibility = System.Windows.Visibility.Visible;
                else m_selectionMark.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Hover styling is handed to DefaultMarkIsOver using the same mark that shows selection.
        /// </summary>
        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        /// <summary>
        /// In module mode the block bound left by the base is cleared, and GetCadEntities exports
        /// the container outline instead.
        /// </summary>
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();
            if (this.OutDoor.HasModules)
                this.m_block_bound = null;
        }
        internal override List<CadEntity> GetCadEntities()
        {
            // The base may return null; the fallback list lets the outline still be appended.
            var entities = base.GetCadEntities() ?? new List<CadEntity>();
            if (OutDoor.HasModules)
            {
                var box = ModulesContainerBox();
                // The polyline is closed by repeating the first corner at the end, and it uses the
                // same node-relative coordinates as ModulesContainerBox.
                var border = new CadPLine()
                {
                    Node = this.Node,
                    Points = new List<Point>
                    {
                        box.TopLeft,
                        box.TopRight,
                        box.BottomRight,
                        box.BottomLeft,
                        box.TopLeft
                    }
                };
                entities.Add(border);
            }
            return entities;
        }
    }

    /// <summary>
    /// Applies the outdoor rendering above to another element type without changes.
    /// </summary>
    [XElementPresenter]
    public class P_DoasOutDoorPresenter : P_OutDoorPresenter
    {
    }
}
