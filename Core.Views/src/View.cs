/*
 * Hosts a document inside a WPF control and maps between screen pixels and world coordinates
 * through a Viewport that holds a look-at point and a visible world height. The constructor builds
 * a white Grid holding a ScreenArea canvas, which in turn holds a WorkArea canvas, and then
 * creates the DocumentPresenter. Mouse input goes first to the active tool; when there is no tool
 * or it returns false, default handling forwards to the presenter, pans on a middle-button drag
 * and zooms around the cursor on the wheel. Image export and printing temporarily re-transform the
 * work canvas around the presenter's bounding box, then restore it and ask the presenter to
 * update.
 */
namespace Core.Views
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Core.Documents;
    using Core.Views.Presenters;
    using Core.Commons;
    using Core.XMath;

    public class View : UserControl
    {
        /// <summary>
        /// Receives each mouse event before default handling; change it only through ActiveTool so
        /// that IsActive stays in step.
        /// </summary>
        private VTool m_activeTool;
        private ScreenArea m_screenCanvas;
        private WorkArea m_workCanvas;

        private Document m_document;
        private DocumentPresenter m_documentPresenter;
        /// <summary>
        /// LookAt is the world point shown at the screen centre, and Height is the world height
        /// that fills the ScreenArea height.
        /// </summary>
        private Viewport m_viewport = new Viewport();
        /// <summary>
        /// Positions relative to this control; the Old values are copied from the Cur values only
        /// after the handlers for that event have run.
        /// </summary>
        private Point m_oldMv, m_oldDn, m_curMv, m_curDn;
        /// <summary>
        /// Set when ZoomFit runs before the control has a size, so that OnLoaded can run it again.
        /// </summary>
        private bool m_needZoomFit;

        #region contructor section
        public View()
        {
            // LayoutRoot must exist before Initialize, which adds the screen canvas to it.
            LayoutRoot = new Grid();
            LayoutRoot.Background = new SolidColorBrush(Colors.White);
            this.Content = LayoutRoot;
            Initialize();

            // Keeps panned or zoomed content from drawing outside the control.
            LayoutRoot.ClipToBounds = true;
            this.Loaded += OnLoaded;
            // Needed for the Focus call in OnMouseDown to take effect.
            this.Focusable = true;
        }
        #endregion

        #region public properties
        public Document Document
        {
            get
            {
                return m_document;
            }
            set
            {
                // The document can be assigned only once, and only to a non-null value; any other
                // assignment throws NotSupportedException.
                if (m_document != null || value == null)
                    throw new NotSupportedException();

                m_document = value;
                if (m_documentPresenter != null)
                    m_documentPresenter.Reset();
            }
        }

        public DocumentPresenter DocumentPresenter
        {
            get
            {
                return m_documentPresenter;
            }

            set
            {
                // The value is not null-checked, so a null presenter throws when the View
                // back-reference is set.
                m_documentPresenter = value;
                m_documentPresenter.View = this;
                m_documentPresenter.Reset();
            }
        }

        public Viewport Viewport
        {
            get
            {
                return m_viewport;
            }
        }

        public VTool ActiveTool
        {
            get
            {
                return m_activeTool;
            }

            set
            {
                // Setting the same tool again does not toggle its IsActive flag.
                if (m_activeTool == value)
                    return;

                if (m_activeTool != null) m_activeTool.IsActive = false;
                m_activeTool = value;
                if (m_activeTool != null) m_activeTool.IsActive = true;
            }
        }

        public ScreenArea ScreenArea
        {
            get
            {
                return m_screenCanvas;
            }
        }

        public WorkArea WorkArea
        {
            get
            {
                return m_workCanvas;
            }
        }
        #endregion

        private void Initialize()
        {
            // Runs OnUpdateViewport on every viewport property change.
            m_viewport.PropertyChanged += (sender, e) => { OnUpdateViewport(); };

            m_screenCanvas = new ScreenArea() { View = this };
            m_workCanvas = new WorkArea() { View = this };

            LayoutRoot.Children.Add(m_screenCanvas.RootCanvas);

            // The work area's root canvas sits inside the screen area's work canvas, so both share
            // the layout root.
            m_screenCanvas.WorkCanvas.Children.Add(m_workCanvas.RootArea);

            // CreateDocumentPresenter is virtual and runs from the base constructor, so an
            // override runs before the derived constructor body.
            DocumentPresenter = CreateDocumentPresenter();
        }

        protected virtual DocumentPresenter CreateDocumentPresenter()
        {
            return new DocumentPresenter();
        }

        private void OnUpdateViewport()
        {

        }

        /// <summary>
        /// Applies the inverse of the screen matrix, so it reverses WorldToScreen exactly; z is
        /// always zero.
        /// </summary>
        public Point ScreenToWorld(Point screen)
        {
            XMatrix matrix = GetScreenMatrix();
            matrix = XMatrix.Invert(matrix);
            XVector3 v = XVector3.Transform(new XVector3(screen.X, screen.Y, 0), matrix);

            return new Point(v.X, v.Y);
        }

        public Point WorldToScreen(Point world)
        {
            XMatrix matrix = GetScreenMatrix();
            XVector3 v = XVector3.Transform(new XVector3(world.X, world.Y, 0), matrix);

            return new Point(v.X, v.Y);
        }

        /// <summary>
        /// Maps two points one distance apart on the x axis and measures the gap. With a screen
        /// height of 500 and a viewport height of 100 the zoom ratio is 5, so 50 pixels give 10
        /// world units.
        /// </summary>
        public double ScreenToWorldDistance(double distance)
        {
            Point p1 = ScreenToWorld(new Point(0, 0));
            Point p2 = ScreenToWorld(new Point(distance, 0));
            return XVector2.Distance(XMathUtil.ToVec2(p1), XMathUtil.ToVec2(p2));
        }

        public double WorldToScreenDistance(double distance)
        {
            Point p1 = WorldToScreen(new Point(0, 0));
            Point p2 = WorldToScreen(new Point(distance, 0));
            return XVector2.Distance(XMathUtil.ToVec2(p1), XMathUtil.ToVec2(p2));
        }

        /// <summary>
        /// Translates by -LookAt, scales by the screen-to-viewport height ratio, then moves to the
        /// screen centre. With LookAt (10,20), a ScreenArea of 800x600 and a Viewport.Height of 60,
        /// world point (13,20) maps to (3,0)*10 + (400,300) = (430,300). The y axis is not flipped.
        /// </summary>
        private XMatrix GetScreenMatrix()
        {
            XVector2 lookAt = this.Viewport.LookAt;
            double zoomRatio = this.ScreenArea.Height / this.Viewport.Height;
            XVector2 viewCenter = new XVector2 { X = this.ScreenArea.Width / 2, Y = this.ScreenArea.Height / 2 };
            XMatrix matrix1 = XMatrix.CreateTranslation(new XVector3(-lookAt, 0));
            XMatrix matrix2 = XMatrix.CreateScale(zoomRatio);
            XMatrix matrix3 = XMatrix.CreateTranslation(new XVector3(viewCenter, 0));
            return matrix1 * matrix2 * matrix3;
        }

        public void Clear()
        {
            this.ScreenArea.Clear();
            this.WorkArea.Clear();
        }

        /// <summary>
        /// Renders the presenter's bounding box, padded by a tenth of its larger side, at twice its
        /// size into a 96 DPI bitmap. For example, a 200x100 box is expanded by 20. The encoder is
        /// chosen from the file extension, so an unknown extension creates the file but writes
        /// nothing. Exceptions are logged, and the canvas is restored in either case.
        /// </summary>
        public void SaveImage(string filename)
        {
            Rect r = this.DocumentPresenter.BoundingBox;
            Canvas workRoot = this.WorkArea.RootArea;
            Canvas workCanvas = this.WorkArea.WorkCanvas;
            Brush brush = workRoot.Background;

            try
            {
                int expandSize = 2;
                double d = Math.Max(r.Width, r.Height) / 10;
                r = XMathUtil.Expand(r, new Size(d, d));

                workRoot.Background = new SolidColorBrush(Colors.White);
                // Clearing the root transform leaves only the work canvas transform: first the
                // box's top-left corner is moved to the origin, then the result is scaled.
                workRoot.RenderTransform = null;
                workCanvas.RenderTransform = new TransformGroup
                {
                    Children = 
                    { 
                        new TranslateTransform { X = -r.Left, Y = -r.Top },
                        new ScaleTransform(expandSize,expandSize)
                    }
                };

                // The size is doubled to match the scaled content; the bitmap size then truncates
                // it to whole pixels.
                r.Width *= expandSize;
                r.Height *= expandSize;
                workRoot.Width = r.Width;
                workRoot.Height = r.Height;
                // The layout must update to the new size before Render, or the bitmap would
                // capture the old layout.
                workRoot.Measure(r.Size);
                workRoot.UpdateLayout();

                // Lower-casing lets extensions such as ".PNG" match.
                string extString = Path.GetExtension(filename).ToLower();
                RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)r.Width, (int)r.Height, 96d, 96d, PixelFormats.Pbgra32);
                renderBitmap.Render(workRoot);

                FileStream fileStream = new FileStream(filename, FileMode.Create);
                BitmapEncoder encoder = null;
                if (extString == ".jpg" || extString == ".jpeg")
                {
                    encoder = new JpegBitmapEncoder();
                }
                else if (extString == ".tif" || extString == ".tiff")
                {
                    encoder = new TiffBitmapEncoder();
                }
                else if (extString == ".png")
                {
                    encoder = new PngBitmapEncoder();
                }
                else if (extString == ".bmp")
                {
                    encoder = new BmpBitmapEncoder();
                }

                if (encoder != null)
                {
                    encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                    encoder.Save(fileStream);
                }

                fileStream.Close();
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }

            // Restores the on-screen appearance; the work area recomputes its own transform from
            // the viewport.
            workRoot.Background = brush;
            workCanvas.RenderTransform = null;
            this.WorkArea.UpdateRenderTransform();
            this.DocumentPresenter.Update();
        }

        /// <summary>
        /// Fits the bounding box into the printer's imageable area, inset by 10 on each side, using
        /// one uniform scale. An 800x1000 area gives 780x980; a 390x200 box then gets scale min(2,
        /// 4.9) = 2.
        /// </summary>
        public void PrintWorkarea()
        {
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                System.Printing.PrintCapabilities capabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
                double ww = capabilities.PageImageableArea.ExtentWidth;
                double hh = capabilities.PageImageableArea.ExtentHeight;
                Rect printableArea = new Rect(10, 10, ww - 20, hh - 20);
                Rect r = this.DocumentPresenter.BoundingBox;
                Canvas workRoot = this.WorkArea.RootArea;
                Canvas workCanvas = this.WorkArea.WorkCanvas;
                Brush brush = workRoot.Background;

                try
                {
                    workRoot.Background = new SolidColorBrush(Colors.White);
                    // Moves the box origin to 0,0 on the inner canvas, while the scale on the root
                    // applies to everything inside it.
                    workCanvas.RenderTransform = new TranslateTransform { X = -r.Left, Y = -r.Top };

                    double scale = Math.Min(printableArea.Width / r.Width, printableArea.Height / r.Height);
                    workRoot.RenderTransform = new ScaleTransform(scale, scale);

                    workRoot.Width = printableArea.Width;
                    workRoot.Height = printableArea.Height;
                    workRoot.Measure(printableArea.Size);
                    // Arranging into the printable rectangle makes PrintVisual print the visual at
                    // that layout size.
                    workRoot.Arrange(printableArea);

                    printDialog.PrintVisual(workRoot, null);
                }
                catch (Exception ex)
                {
                    LogManager.WriteException(ex);
                }

                workRoot.Background = brush;
                workCanvas.LayoutTransform = null;
                workCanvas.RenderTransform = null;
                this.WorkArea.UpdateRenderTransform();
                this.DocumentPresenter.Update();
            };
        }

        #region private methods
        /// <summary>
        /// Completes a ZoomFit that was requested before the control had a size.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (m_needZoomFit)
                ZoomFit();
        }
        #endregion

        #region protected methods
        /// <summary>
        /// The down position is stored before the tool runs, so handlers see CurDn as this press
        /// and OldDn as the previous one.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            this.Focus();
            m_curDn = e.GetPosition(this);
            if (m_activeTool == null || m_activeTool.OnMouseDown(this, e) == false)
                OnDefaultMouseDown(e);
            m_oldDn = m_curDn;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (m_activeTool == null || m_activeTool.OnMouseUp(this, e) == false)
                OnDefaultMouseUp();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            m_curMv = e.GetPosition(this);
            if (m_activeTool == null || m_activeTool.OnMouseMove(this, e) == false)
                OnDefaultMouseMove(e);
            // The move position is copied to OldMv only after the handlers, so panning sees both
            // the previous and the current positions.
            m_oldMv = m_curMv;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (m_activeTool == null || m_activeTool.OnMouseWheel(this, e) == false)
                OnDefaultMouseWheel(e);
            // Marking the event handled after the base call stops the wheel from reaching outer
            // scrolling containers.
            base.OnMouseWheel(e);
            e.Handled = true;
        }

        /// <summary>
        /// Drag-and-drop events bypass the active tool and go straight to the presenter.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            this.DocumentPresenter.OnDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            this.DocumentPresenter.OnDragOver(e);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            this.DocumentPresenter.OnDragLeave(e);
        }

        protected override void OnDrop(DragEventArgs e)
        {
            this.DocumentPresenter.OnDrop(e);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Adds the value to the visible world height, so a positive value zooms out. A result of
        /// zero or below is ignored: a height of 100 with -120 is ignored.
        /// </summary>
        public void Zoom(double delt)
        {
            double newHeight = this.Viewport.Height + delt;
            if (newHeight <= 0)
                return;
            this.Viewport.Height = newHeight;
        }

        /// <summary>
        /// The offset is in world units.
        /// </summary>
        public void Pan(XVector2 offset)
        {
            this.Viewport.LookAt += offset;
        }

        /// <summary>
        /// Takes the union of every presenter's bounding box. It is deferred while either actual
        /// dimension is zero.
        /// </summary>
        public void ZoomFit()
        {
            if (ActualHeight == 0 || ActualWidth == 0)
            {
                m_needZoomFit = true;
                return;
            }
            m_needZoomFit = false;

            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;

            foreach (var item in this.DocumentPresenter.Presenters)
            {
                Rect bounds = item.Value.BoundingBox;
                minX = Math.Min(bounds.Left, minX);
                maxX = Math.Max(bounds.Right, maxX);
                minY = Math.Min(bounds.Top, minY);
                maxY = Math.Max(bounds.Bottom, maxY);
            }

            // With no presenters the minimums stay above the maximums, so nothing changes.
            if (minX > maxX || minY > maxY)
                return;

            Rect region = new Rect()
            {
                X = minX,
                Y = minY,
                Width = maxX - minX,
                Height = maxY - minY,
            };

            ZoomRegion(region);
        }

        /// <summary>
        /// Centres on the region and picks a height that shows the whole region with a 10% margin.
        /// Region 200x50 (ratio 0.25) in a 600x400 view (ratio 0.667) widens the height to 133.3,
        /// so Viewport.Height becomes 146.7.
        /// </summary>
        private void ZoomRegion(Rect region)
        {
            if (region.IsEmpty)
                return;

            double regionWidth = region.Width;
            double regionHeight = region.Height;
            double scale = regionHeight / regionWidth;

            double viewScale = this.ActualHeight / this.ActualWidth;
            if (viewScale > scale)
            {
                regionHeight = regionWidth * viewScale;
            }

            this.Viewport.LookAt = new XVector2()
            {
                X = (region.Left + region.Right) / 2,
                Y = (region.Top + region.Bottom) / 2
            };
            this.Viewport.Height = regionHeight * 1.1;
        }

        public void FitToSelection()
        {
            ZoomRegion(this.DocumentPresenter.SelectionRegion);
        }

        protected virtual void OnDefaultMouseDown(MouseButtonEventArgs e)
        {
            this.DocumentPresenter.OnMouseDown(e);
        }

        protected virtual void OnDefaultMouseUp()
        {
            this.DocumentPresenter.OnMouseUp();
            // Ending the pan here makes the next middle-button drag start with a fresh pair of
            // positions.
            m_isPanning = false;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// True only after a middle-button move has been seen, so the first move of a drag does not
        /// pan by a stale OldMv.
        /// </summary>
        bool m_isPanning = false;

        protected virtual void OnDefaultMouseMove(MouseEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                this.Cursor = Cursors.SizeAll;
                Point p1 = ScreenToWorld(OldMv);
                Point p2 = ScreenToWorld(CurMv);
                // Negated so that the content follows the cursor: dragging right moves LookAt left
                // in world units.
                XVector2 panVector = -new XVector2(p2.X - p1.X, p2.Y - p1.Y);
                if (this.m_isPanning)
                    Pan(panVector);
                this.m_isPanning = true;
            }
            else
            {
                this.m_isPanning = false;
                this.DocumentPresenter.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Zooms around the cursor. The wheel delta shrinks the visible height on a forward roll.
        /// The world point under the cursor before and after the zoom is compared, and LookAt is
        /// shifted by the difference so that the point stays under the cursor.
        /// </summary>
        protected virtual void OnDefaultMouseWheel(MouseWheelEventArgs e)
        {
            this.DocumentPresenter.OnMouseWheel(e);
            Point p1 = ScreenToWorld(CurMv);
            Zoom(-e.Delta);
            Point p2 = ScreenToWorld(CurMv);
            XVector2 panVector = new XVector2(p2.X - p1.X, p2.Y - p1.Y);
            Pan(-panVector);
        }
        #endregion

        #region public properties
        /// <summary>
        /// Updated only in OnMouseMove; holds the position from the previous move event.
        /// </summary>
        public Point OldMv
        {
            get
            {
                return m_oldMv;
            }
        }

        public Point CurMv
        {
            get
            {
                return m_curMv;
            }
        }

        /// <summary>
        /// Updated only in OnMouseDown; holds the position from the previous press.
        /// </summary>
        public Point OldDn
        {
            get
            {
                return m_oldDn;
            }
        }

        public Point CurDn
        {
            get
            {
                return m_curDn;
            }
        }
        #endregion

        #region private fields
        private Grid m_layoutRoot;
        #endregion

        /// <summary>
        /// Set only by the constructor; it is the Content of the control.
        /// </summary>
        internal Grid LayoutRoot
        {
            get => m_layoutRoot;
            private set => m_layoutRoot = value;
        }
    }
}
