/*
 * Draws a chiller on the piping board in one of two modes. Without modules it shows a single
 * centred icon with a hidden red selection frame; with modules it shows a dashed, tinted container
 * sized from the module grid's column and row counts. The labels give the name, model and module
 * count, a caption, and capacities multiplied by the module count. UpdateRegion clears the cached
 * grid origins and resets the shared m_region to the node-relative box for the current mode;
 * UpdateLabel then moves it to board coordinates and widens it to cover three stacked labels.
 * Update runs UpdateRegion before base.Update and builds or resizes the visuals that selection,
 * hover and CAD export reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using System.Windows;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Layouts;
using Elravex.DVM.Datas;
using System.Xml.Linq;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters.Piping
{
    [XElementPresenter]
    public class P_ChillerPresenter : P_NodePresenter
    {
        #region properties
        /// <summary>
        /// Shown only in single-icon mode. Created on the first Update that finds IconImageSource
        /// set, then reused.
        /// </summary>
        Image m_iconImage;
        /// <summary>
        /// Shared by both modes: a hidden red frame around the icon, or the dashed container when
        /// the chiller has modules. Selection and hover handlers restyle it and assume Update
        /// created it.
        /// </summary>
        Rectangle m_selectionMark;
        #endregion
        /// <summary>
        /// Null when the element is not a P_Chiller; the members below use it without a check.
        /// </summary>
        public P_Chiller Chiller { get { return Element as P_Chiller; } }

        /// <summary>
        /// Fixed icon size from PipingService; module mode sizes itself with ModulesContainerBox
        /// instead.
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
        /// A chiller with no modules counts as one. Example: Name(Model x 1) with no modules,
        /// Name(Model x 3) with three.
        /// </summary>
        public override string Label0
        {
            get {
                var unitSize = Chiller.ChillerModules.Count;
                if (unitSize == 0) unitSize = 1;
                return string.Format("{0}({1} x {2})", this.Chiller.DvmData.Name, this.Chiller.DvmData.Model,
                    unitSize);
            }
        }

        public override string Label1
        {
            get { return "Cooling Capa / Heating Capa"; }
        }
        /// <summary>
        /// Capacities are treated as per module and multiplied by the module count, with zero
        /// counted as one. For example, 2 modules and a cooling capacity of 30 display as 60. The
        /// revised values come from DvmChiller and are scaled the same way.
        /// </summary>
        public override string Label2
        {
            get
            {
                var cCap = this.Chiller.CCap;
                var hCap = this.Chiller.HCap;
                // Every CapacityToDisplay call overwrites unitString, so the printed suffix is the
                // one from the last value formatted.
                string unitString = "";
                var scCap = Chiller.DvmChiller.sccap;
                var shCap = Chiller.DvmChiller.shcap;
                var unitSize = Chiller.ChillerModules.Count;
                if (unitSize == 0)unitSize = 1;
                // A heating capacity of zero or less gives the cooling-only form without the slash
                // and heating half.
                if (hCap <= 0)
                {
                    return
                        string.Format("{0}({1}){2}",
                        DVMService.Instance.CapacityToDisplay(cCap * unitSize, out unitString),
                        DVMService.Instance.CapacityToDisplay(scCap * unitSize, out unitString),
                        unitString);
                }
                // Arguments 0 to 3 are cooling, revised cooling, heating and revised heating;
                // argument 4 is the shared unit suffix.
                return
                    string.Format("{0}({1}){4} / {2}({3}){4}",
                    DVMService.Instance.CapacityToDisplay(cCap * unitSize, out unitString),
                    DVMService.Instance.CapacityToDisplay(scCap * unitSize, out unitString),
                    DVMService.Instance.CapacityToDisplay(hCap * unitSize, out unitString),
                    DVMService.Instance.CapacityToDisplay(shCap * unitSize, out unitString),
                    unitString);
            }
        }

        /// <summary>
        /// Icon box centred on the node origin in node-relative coordinates.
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
        /// Computes m_region only when it is empty. Otherwise it returns what UpdateRegion and
        /// UpdateLabel last left there, which after UpdateLabel is in board coordinates including
        /// the labels.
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
        /// Cached left edge of the module grid. UpdateRegion clears it so that a changed column
        /// count is picked up on the next update.
        /// </summary>
        private double? _moduleOrignX = null;
        public double ModuleOrignX
        {
            get
            {
                // Each column takes one module width plus a margin on each side, and one extra
                // margin is added. Example: 3 columns, width 40 and margin 10 give 3*60 + 10 =
                // 190, so the origin is -190 and the grid extends left of the node origin.
                if (_moduleOrignX.HasValue == false)
                {
                    int modulesSize = Chiller.ModuleColumnSize;
                    double moduleWidth = Services.PipingService.CHILLER_MODULE_WIDTH;
                    double modulesHorzMargin = Services.PipingService.CHILLER_MODULE_HORZ_MARGIN;
                    double width = modulesSize * (moduleWidth + modulesHorzMargin * 2) + modulesHorzMargin;
                    _moduleOrignX = -width;
                }
                return _moduleOrignX.Value;
            }
        }
        /// <summary>
        /// Cached top edge of the module grid, cleared together with the X origin in UpdateRegion.
        /// </summary>
        private double? _moduleOrignY = null;
        public double ModuleOrignY
        {
            get
            {
                // Each row takes one module height plus one margin; for example, 2 rows of height
                // 60 with margin 20 give an origin of -160.
                if (_moduleOrignY.HasValue == false)
                {
                    int modulesSize = Chiller.ModuleRowSize;
                    double moduleHeight = Services.PipingService.CHILLER_MODULE_HEIGHT;
                    double modulesVertMargin = Services.PipingService.CHILLER_MODULE_VERT_MARGIN;
                    double height = modulesSize * (moduleHeight + modulesVertMargin);
                    _moduleOrignY = -height;
                }
                return _moduleOrignY.Value;
            }
        }
        /// <summary>
        /// Clearing the caches here means ModulesContainerBox uses the current column and row
        /// counts; between calls, the getters keep returning the values computed first.
        /// </summary>
        public override void UpdateRegion()
        {
            _moduleOrignX = null;
            _moduleOrignY = null;
            if (this.Chiller.HasModules)
            {
                m_region = ModulesContainerBox();
            }
            else
            {
                m_region = this.Rect;
            }
        }
        /// <summary>
        /// Container around the module grid, placed one margin outside the grid origin and sized
        /// for one more column and one more row than counted. Example with 3 columns, width 40,
        /// margin 10 and origin -190: X = -200 and Width = 4 * 60 = 240, so the box spans -200 to
        /// 40.
        /// </summary>
        public Rect ModulesContainerBox()
        {
            int modulesColumnSize = Chiller.ModuleColumnSize;
            int modulesRowSize = Chiller.ModuleRowSize;
            double modulesBoxOrignX = ModuleOrignX;
            double modulesBoxOrignY = ModuleOrignY;
            int modulesSize = Chiller.PipeLayout.Modules.Count;
            double modulesHorzMargin = Services.PipingService.CHILLER_MODULE_HORZ_MARGIN;
            double modulesVertMargin = Services.PipingService.CHILLER_MODULE_VERT_MARGIN;
            double moduleWidth = Services.PipingService.CHILLER_MODULE_WIDTH;
            double moduleHeight = Services.PipingService.CHILLER_MODULE_HEIGHT;
            // PipeLayout must be a ChillerPipeLayout here; otherwise the cast yields null and the
            // next line throws.
            var layout = Chiller.PipeLayout as ChillerPipeLayout;
            var hasHorzRedundancyModule = layout.ChillerModules.Where(o_ => o_.IsUsed == false).Count() > 0;
            var hasVertRedundancyModule = layout.ChillerModules.Where(o_ => o_.IsUsed == true).Count() > 0;
            double width = moduleWidth * modulesSize + modulesHorzMargin * (modulesSize + 1);
            double height = moduleHeight + modulesVertMargin * 1.5;
            var box= new Rect()
            {
                X = modulesBoxOrignX - modulesHorzMargin,
                Y = modulesBoxOrignY - modulesVertMargin,
                Width = (modulesColumnSize + 1) * (moduleWidth + modulesHorzMargin * 2),
                Height = modulesVertMargin * 1.5 + (modulesRowSize + 1) * (moduleHeight + modulesVertMargin)
            };
            // The box grows by one more module width plus margin, and one more module height, only
            // when the layout holds both modules with IsUsed false and modules with IsUsed true.
            if (hasHorzRedundancyModule && hasVertRedundancyModule)
            {
                box.Width += (moduleWidth + modulesHorzMargin);
                box.Height += moduleHeight;
            }
            return box;
        }
        /// <summary>
        /// Box used for CAD export. It has the same origin and height as ModulesContainerBox and is
        /// half a horizontal margin wider, and it never grows for the IsUsed mix.
        /// </summary>
        public Rect ModulesContainerBoxCad()
        {
            int modulesColumnSize = Chiller.ModuleColumnSize;
            int modulesRowSize = Chiller.ModuleRowSize;
            double modulesBoxOrignX = ModuleOrignX;
            double modulesBoxOrignY = ModuleOrignY;
            int modulesSize = Chiller.PipeLayout.Modules.Count;
            double modulesHorzMargin = Services.PipingService.CHILLER_MODULE_HORZ_MARGIN;
            double modulesVertMargin = Services.PipingService.CHILLER_MODULE_VERT_MARGIN;
            double moduleWidth = Services.PipingService.CHILLER_MODULE_WIDTH;
            double moduleHeight = Services.PipingService.CHILLER_MODULE_HEIGHT;
            double width = moduleWidth * modulesSize + modulesHorzMargin * (modulesSize + 1);
            double height = moduleHeight + modulesVertMargin * 1.5;
            var box = new Rect()
            {
                X = modulesBoxOrignX - modulesHorzMargin,
                Y = modulesBoxOrignY - modulesVertMargin,
                Width = (modulesColumnSize + 1) * (moduleWidth + modulesHorzMargin * 2) + modulesHorzMargin / 2,
                Height = modulesVertMargin * 1.5 + (modulesRowSize + 1) * (moduleHeight + modulesVertMargin)
            };
            return box;
        }

        /// <summary>
        /// Refreshes m_region and the grid origins first, so that anything base.Update reads from
        /// them, and the later label layout, start from the current box.
        /// </summary>
        public override void Update()
        {
            UpdateRegion();
            // Module containers get ZOrder -5.
            if (this.Chiller.HasModules)
                this.ZOrder = -5;
            base.Update();
            if (Chiller.HasModules)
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
                // Icon box in board coordinates; for example, a node at (100, 50) with a 40 by 30
                // icon gives X 80 and Y 35.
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
        /// The first call creates the dashed gray container with a translucent fill. Later calls
        /// resize it and move it to the current box through its existing TranslateTransform, which
        /// both creation paths install.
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
            else 
            {
                m_selectionMark.Width = box.Width ;
                m_selectionMark.Height = box.Height ;
                (m_selectionMark.RenderTransform as TranslateTransform).X = box.X;
                (m_selectionMark.RenderTransform as TranslateTransform).Y = box.Y;
            }
        }
        /// <summary>
        /// Creates, removes and places three text blocks stacked upwards from the top-left of the
        /// node's box: Label2 directly above, then Label1, then Label0. It expects m_region to hold
        /// UpdateRegion's node-relative box, because each call offsets m_region by (X, Y) and
        /// unions each label's board-space bounds into it.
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
                // so it can be rebuilt later.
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
            // Captured before the offset, because label positions stay node-relative while
            // m_region becomes board coordinates on the next line.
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
                // The render transform stays node-relative; only the copy unioned into m_region
                // moves to board coordinates.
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
                // Moves up by Label2's height when Label2 exists, so Label1 sits above it.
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
        /// Requires m_selectionMark, which Update creates in both modes. With modules only the
        /// dashed stroke switches between red and gray; without modules the red frame is shown or
        /// hidden.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            if (Chiller.HasModules)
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
        /// In module mode the block bound left by the base is cleared, and the container outline
        /// from GetCadEntities is exported instead.
        /// </summary>
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();
            if (this.Chiller.HasModules)
                this.m_block_bound = null;
        }
        internal override List<CadEntity> GetCadEntities()
        {
            // The base may return null; the fallback list lets the outline still be appended.
            var entities = base.GetCadEntities() ?? new List<CadEntity>();
            if (Chiller.HasModules)
            {
                // Uses the CAD box rather than the on-screen one, so the exported outline is
                // slightly wider and ignores the IsUsed growth.
                var box = ModulesContainerBoxCad();
                // The polyline is closed by repeating the first corner at the end.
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
}
