/*
 * Shows one model Node as its own WPF Canvas, the board, which Update creates once, adds to
 * WorkCanvas and moves to the node's X and Y with a TranslateTransform; Clear takes it off again.
 * Location comes from the model's LocX and LocY when set, otherwise from cached values that
 * subclasses compute and that PrepareUpdate marks stale for the whole subtree. Subclasses supply
 * the node size and build up to four label TextBlocks on the board in UpdateLabel. For CAD export,
 * UpdateCadRegion turns label offsets into workspace bounds and GetCadEntities turns those into
 * block and text entities. The relation properties map model relations to their presenters through
 * DocumentPresenter.GetPresenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Commons;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Elravex.DVM.Models;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.IO;
using Elravex.DVM.Services;
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// Node Presenter
    /// </summary>
    [XElementPresenter]
    public class NodePresenter : ElementPresenter
    {
        /// <summary>
        /// Loaded on the first IconImageSource read and kept; it stays null when the model has no
        /// icon or the file is missing, so those reads try again each time.
        /// </summary>
        protected ImageSource m_iconImageSource;
        /// <summary>
        /// Per-node canvas holding this node's visuals; it is null until the first Update and again
        /// after Clear, which Contains and UpdateCadRegion check before using it.
        /// </summary>
        private Canvas m_board;
        /// <summary>
        /// Fallback location used when the model has no LocX or LocY; the setters write it
        /// directly, and subclasses recompute it when the matching invalid flag is set.
        /// </summary>
        protected double m_locX;
        protected double m_locY;
        /// <summary>
        /// True means the cached location is stale; the flags start true, InvalidateLocation sets
        /// them again, and the X and Y setters clear them.
        /// </summary>
        protected bool m_invalidLocX = true, m_invalidLocY = true;
        /// <summary>
        /// Label visuals for Label0 to Label3, created by subclasses and placed on the board; Clear
        /// drops them so the next Update builds new ones.
        /// </summary>
        protected TextBlock m_label0, m_label1, m_label2, m_label3;
        /// <summary>
        /// Cached BoundingBox; Rect.Empty means it is recomputed on the next read, and
        /// BeforeUpdateLayout resets it to that.
        /// </summary>
        protected Rect m_region = Rect.Empty;

        /// <summary>
        /// Workspace-coordinate bounds used for CAD export, where null means nothing to export.
        /// Subclasses set the block bound in Update, and UpdateCadRegion fills the label bounds.
        /// </summary>
        protected Rect? m_block_bound = null;
        protected Rect? m_label0_bound = null;
        protected Rect? m_label1_bound = null;
        protected Rect? m_label2_bound = null;
        protected Rect? m_label3_bound = null;

        #region NODE(Dvm Specific Methods)
        public NodePresenter()
        {
            // Applied as the board's Canvas.ZIndex when Update first creates it.
            ZOrder = 10;
        }

        /// <summary>
        /// Label texts default to null, meaning no label; subclasses override them, and
        /// GetCadEntities skips null or empty ones.
        /// </summary>
        public virtual string Label0
        {
            get { return null; }
        }

        public virtual string Label1
        {
            get { return null; }
        }

        public virtual string Label2
        {
            get { return null; }
        }

        public virtual string Label3
        {
            get { return null; }
        }

        public Elravex.DVM.Models.Node Node
        {
            get { return Element as Node; }
        }

        #region Node Relation
        public NodePresenter Parent
        {
            get { return DocumentPresenter.GetPresenter<NodePresenter>(Node.Parent); }
        }

        /// <summary>
        /// Skips one pipe level: for a node whose parent is a P_Pipe, this returns the presenter of
        /// the pipe's parent instead.
        /// </summary>
        public NodePresenter ParentNotPipe
        {
            get
            {
                return DocumentPresenter.GetPresenter<NodePresenter>
                    ((Node.Parent is P_Pipe) ? Node.Parent.Parent : Node.Parent);
            }
        }

        /// <summary>
        /// Builds a new list on each read; OfType drops children that have no NodePresenter, so the
        /// list can be shorter than Node.Children.
        /// </summary>
        public List<NodePresenter> Children
        {
            get
            {
                return Node.Children
                    .Select(o_ => DocumentPresenter.GetPresenter<NodePresenter>(o_))
                    .OfType<NodePresenter>()
                    .ToList();
            }
        }

        public NodePresenter Root
        {
            get { return DocumentPresenter.GetPresenter<NodePresenter>(Node.RootNode); }
        }

        public NodePresenter Prev
        {
            get { return DocumentPresenter.GetPresenter<NodePresenter>(Node.Prev); }
        }

        public NodePresenter Next
        {
            get { return DocumentPresenter.GetPresenter<NodePresenter>(Node.Next); }
        }

        public NodePresenter LastDescendant
        {
            get { return DocumentPresenter.GetPresenter<NodePresenter>(Node.LastDescendant); }
        }
        #endregion
        /// <summary>
        /// A model LocX always wins over the cached value; setting X stores m_locX and marks it
        /// valid, but has no visible effect while the model holds LocX.
        /// </summary>
        public virtual double X
        {
            get { return Node.LocX == null ? m_locX : Node.LocX.Value; }
            set { m_locX = value; m_invalidLocX = false; }
        }

        /// <summary>
        /// Same rule as X, using the model's LocY and m_locY.
        /// </summary>
        public virtual double Y
        {
            get { return Node.LocY == null ? (m_invalidLocY ? m_locY : m_locY) : Node.LocY.Value; }
            set { m_locY = value; m_invalidLocY = false; }
        }

        public Point Location
        {
            get { return new Point(X, Y); }
        }

        /// <summary>
        /// Zero in the base; subclasses give the size that BoundingBox, Rect and the label layout
        /// use.
        /// </summary>
        public virtual double Width
        {
            get { return 0; }
        }

        public virtual double Height
        {
            get { return 0; }
        }

        public virtual ImageSource IconImageSource
        {
            get
            {
                // An IconFile without an extension gets ".png" appended, so "valve" becomes
                // IMAGES_PATH + "valve.png". Errors while loading are logged, and the read returns
                // null.
                if (m_iconImageSource == null)
                {
                    if(Node.IconFile != null)
                    {
                        try
                        {
                            var path = DVMService.IMAGES_PATH + Node.IconFile;
                            if (string.IsNullOrEmpty(System.IO.Path.GetExtension(path)))
                                path += ".png";
                            if(File.Exists(path))
                                m_iconImageSource = new BitmapImage(new Uri(path));
                        }
                        catch(Exception exp_)
                        {
                            DVMService.Instance.WriteException(exp_);
                            return null;
                        }
                    }
                }

                return m_iconImageSource;
            }
        }
        #endregion
        #region UI(Visualized Representation)
        internal Canvas Board
        {
            get { return m_board; }
        }

        /// <summary>
        /// Starts horizontally at X but is centered vertically on Y: with Y = 100 and Height = 40
        /// it spans 80 to 120. The value is cached, so a location change shows only after
        /// BeforeUpdateLayout clears m_region.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                {
                    m_region = new Rect
                    {
                        X = X,
                        Y = Y - Height / 2,
                        Width = Width,
                        Height = Height
                    };
                }

                return m_region;
            }
        }

        /// <summary>
        /// Unlike BoundingBox, this puts the top-left corner at (X, Y) and is rebuilt on every
        /// read.
        /// </summary>
        public virtual Rect Rect
        {
            get
            {
                return new Rect{
                    X = X,
                    Y = Y,
                    Width = Width,
                    Height = Height
                };
            }
        }

        public bool IsContains(Point wsPt)
        {
            return Contains(wsPt);
        }

        /// <summary>
        /// The board is translated by (X, Y), so the workspace point is shifted into board-local
        /// space before the visual hit test; with no board the node is never hit.
        /// </summary>
        protected override bool Contains(Point wsPt)
        {
            if(m_board != null)
            {
                wsPt.X -= X;
                wsPt.Y -= Y;
                var hit = VisualTreeHelper.HitTest(m_board, wsPt);
                if (hit != null) return true;
            }

            return false;
        }

        #region DOM Event
        /// <summary>
        /// Marking locations stale for this node and every descendant makes the next X and Y reads
        /// recompute them.
        /// </summary>
        public override void PrepareUpdate()
        {
            InvalidateLocation();
        }

        public virtual void BeforeUpdateLayout()
        {
            m_region = Rect.Empty;
        }

        internal void InvalidateLocation()
        {
            m_invalidLocX = m_invalidLocY = true;

            try
            {
                // Walks the subtree recursively; an exception is logged rather than passed to the
                // caller.
                foreach (var node in Children)
                    node.InvalidateLocation();
            }
            catch (Exception exp_)
            {
                DVMService.Instance.WriteException(exp_);
            }
        }

        #region Update Routine
        /// <summary>
        /// Order matters: the board must exist before it is positioned, and UpdateLabel runs last
        /// because subclasses add their label TextBlocks to Board. Any exception is logged, not
        /// rethrown.
        /// </summary>
        public override void Update()
        {
            try
            {
                if (m_board == null)
                {
                    m_board = new Canvas();
                    // An empty menu is attached here; subclasses fill it when it opens, in
                    // OnContextMenuOpening.
                    m_board.ContextMenu = new ContextMenu();
                    m_board.ContextMenuOpening += OnContextMenuOpening;
                    WorkCanvas.Children.Add(m_board);
                    m_board.SetValue(Canvas.ZIndexProperty, ZOrder);
                }

                // Reading X and Y here may trigger a subclass's lazy layout computation; a new
                // transform is set on every Update.
                m_board.RenderTransform = new TranslateTransform { X = X, Y = Y };

                base.Update();

                UpdateLabel();
            }
            catch (Exception exp_)
            {
                DVMService.Instance.WriteException(exp_);
            }
        }

        public virtual void UpdateRegion()
        {

        }

        protected virtual void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }

        protected virtual void UpdateLabel()
        {

        }

        /// <summary>
        /// On hover a Shape is made visible and gets a red outline dashed 2 on 2; once the mouse is
        /// gone the dash is removed and OnIsSelectedChanged is called to restyle the element.
        /// Non-shape elements get only that call.
        /// </summary>
        protected void DefaultMarkIsOver(UIElement element)
        {
            if (element == null)
                return;

            if (IsMouseOver)
            {
                if (element is Shape)
                {
                    (element as Shape).Visibility = Visibility.Visible;
                    (element as Shape).Stroke = new SolidColorBrush(Colors.Red);
                    (element as Shape).StrokeDashArray = new DoubleCollection { 2, 2 };
                }
            }
            else
            {
                if (element is Shape)
                    (element as Shape).StrokeDashArray = null;
                OnIsSelectedChanged();
            }

        }

        #endregion
        /// <summary>
        /// Removes the board from WorkCanvas and drops the labels and their CAD bounds so the next
        /// Update builds everything again; m_block_bound and m_region are left as they are.
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            if(m_board != null)
                WorkCanvas.Children.Remove(m_board);

            m_board = null;
            m_label0 = null;
            m_label1 = null;
            m_label2 = null;
            m_label3 = null;
            m_label0_bound = null;
            m_label1_bound = null;
            m_label2_bound = null;
            m_label3_bound = null;
        }
        #endregion

        #region Utility
        /// <summary>
        /// Measures the text with FormattedText in the current culture, left to right, using an
        /// Arial typeface at fontSize, and returns the formatted width and height.
        /// </summary>
        public Size MeasureTextSize(string text, double fontSize, Typeface typeFace)
        {
            var formatedText = new FormattedText(
                            text,
                            System.Globalization.CultureInfo.CurrentCulture,
                            FlowDirection.LeftToRight,
                            new Typeface("Arial"),
                            fontSize,
                            Brushes.Black);

            return new Size(formatedText.Width, formatedText.Height);
        }

        /// <summary>
        /// These overrides pass the event on to the base handler and log any exception instead of
        /// letting it leave the UI event.
        /// </summary>
        protected override void OnMouseEnter()
        {
            try
            {
                base.OnMouseEnter();
            }
            catch (Exception exp_)
            {
                LogService.WriteException(exp_);
            }

        }
        protected override void OnMouseLeave()
        {
            try
            {
                base.OnMouseLeave();
            }
            catch (Exception exp_)
            {
                LogService.WriteException(exp_);
            }

        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            try
            {
                base.OnDragEnter(e);
            }
            catch (Exception exp_)
            {
                LogService.WriteException(exp_);
            }
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            try
            {
                base.OnDragLeave(e);
            }
            catch (Exception exp_)
            {
                LogService.WriteException(exp_);
            }
        }
        #endregion
        #region Cad Export
        /// <summary>
        /// Label offsets are local to the board, so the node's (X, Y) is added to get workspace
        /// bounds: a node at (200, 100) with a label translated by (-5, -34), 50 wide and 24 high,
        /// gives (195, 66, 50, 24). With no board or transform the offset is zero.
        /// </summary>
        internal virtual void UpdateCadRegion()
        {
            var offsetX = X;
            var offsetY = Y;

            if(m_board == null || m_board.RenderTransform == null)
            {
                offsetY = offsetX = 0;
            }

            TranslateTransform trans;
            if(m_label0 != null)
            {
                // A label that is not on the board gets no offset, and the offset then stays zero
                // for every label checked after it.
                if (!m_board.Children.Contains(m_label0))
                    offsetY = offsetX = 0;

                // A label whose transform is not a TranslateTransform keeps the bound it had
                // before.
                trans = m_label0.RenderTransform as TranslateTransform;
                if (trans != null)
                {
                    m_label0_bound = new Rect
                    {
                        X = trans.X + offsetX,
                        Y = trans.Y + offsetY,
                        Width = m_label0.Width,
                        Height = m_label0.Height
                    };
                }
            }

            if (m_label1 != null)
            {
                if (!m_board.Children.Contains(m_label1))
                    offsetY = offsetX = 0;


                trans = m_label1.RenderTransform as TranslateTransform;
                if (trans != null)
                {
                    m_label1_bound = new Rect
                    {
                        X = trans.X + offsetX,
                        Y = trans.Y + offsetY,
                        Width = m_label1.Width,
                        Height = m_label1.Height
                    };
                }
            }

            if (m_label2 != null)
            {
                if (!m_board.Children.Contains(m_label2))
                    offsetY = offsetX = 0;


                trans = m_label2.RenderTransform as TranslateTransform;
                if (trans != null)
                {
                    m_label2_bound = new Rect
                    {
                        X = trans.X + offsetX,
                        Y = trans.Y + offsetY,
                        Width = m_label2.Width,
                        Height = m_label2.Height
                    };
                }
            }

            if (m_label3 != null)
            {
                if (!m_board.Children.Contains(m_label3))
                    offsetY = offsetX = 0;


                trans = m_label3.RenderTransform as TranslateTransform;
                if (trans != null)
                {
                    m_label3_bound = new Rect
                    {
                        X = trans.X + offsetX,
                        Y = trans.Y + offsetY,
                        Width = m_label3.Width,
                        Height = m_label3.Height
                    };
                }
            }

        }

        /// <summary>
        /// Draw Cad Entity
        /// </summary>
        internal virtual List<CAD.CadEntity> GetCadEntities()
        {
            // Label bounds are refreshed first so the text positions match the current layout.
            UpdateCadRegion();

            List<CAD.CadEntity> cadEntities = new List<CAD.CadEntity>();

            // A block entity is emitted only when a subclass has set m_block_bound and the model
            // has a Block.
            if (m_block_bound != null && Node.Block != null)
            {
                CAD.CadBlock cadBlock = new CAD.CadBlock
                {
                    Block = Node.Block,
                    Bound = (Rect)m_block_bound,
                    Node = Node,
                };
                cadEntities.Add(cadBlock);
            }

            // Each non-empty label becomes a text entity at the top-left of its bound, with its
            // font size as the text height; entities come out in the order block, then Label0 to
            // Label3.
            if(m_label0_bound != null && !String.IsNullOrEmpty(Label0))
            {
                var cadText = new CAD.CadText
                {
                    Node = Node,
                    Text = Label0,
                    Height = m_label0.FontSize,
                    Pos = ((Rect)m_label0_bound).TopLeft
                };
                cadEntities.Add(cadText);
            }

            if (m_label1_bound != null && !String.IsNullOrEmpty(Label1))
            {
                var cadText = new CAD.CadText
                {
                    Node = Node,
                    Text = Label1,
                    Height = m_label1.FontSize,
                    Pos = ((Rect)m_label1_bound).TopLeft
                };
                cadEntities.Add(cadText);
            }

            if (m_label2_bound != null && !String.IsNullOrEmpty(Label2))
            {
                var cadText = new CAD.CadText
                {
                    Node = Node,
                    Text = Label2,
                    Height = m_label2.FontSize,
                    Pos = ((Rect)m_label2_bound).TopLeft
                };
                cadEntities.Add(cadText);
            }

            if (m_label3_bound != null && !String.IsNullOrEmpty(Label3))
            {
                var cadText = new CAD.CadText
                {
                    Node = Node,
                    Text = Label3,
                    Height = m_label3.FontSize,
                    Pos = ((Rect)m_label3_bound).TopLeft
                };
                cadEntities.Add(cadText);
            }

            return cadEntities;
        }

        /// <summary>
        /// Prepare write image
        /// </summary>
        internal virtual void PrepareWriteImage(HashSet<UIElement> hide)
        {

        }
        #endregion
        #endregion
    }

}
