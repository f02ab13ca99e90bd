/*
 * Extension methods on View for exporting the drawing as an image, zooming to a region and
 * scrolling when the pointer nears the view edge. SaveImageAs asks node presenters for elements to
 * leave out, then redraws the work canvas children by hand into a DrawingVisual through Render,
 * which walks nested canvases and draws supported shape types. The result is rasterized, and
 * SaveAsImageFile encodes it according to the file extension. AutoScroll keeps one static
 * timestamp shared by every view to pace its steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

using Elravex.DVM.Datas;
using Elravex.DVM.Presenters;
using Elravex.DVM.Services;
using Elravex.DVM.Views;

using Core.Documents;
using Core.Views;

namespace Elravex.DVM.Views
{
    public static class ViewExtension
    {

        /// <summary>
        /// Largest pixel size allowed for either side of the exported image; larger drawings are
        /// scaled down to fit.
        /// </summary>
        public static int MaxImageSize = 2000;
        /// <summary>
        /// Width in screen pixels of the edge band that triggers auto scroll, also the scroll step
        /// once converted to world units.
        /// </summary>
        private static double AutoScrollMargin = 20;

        //==================================================================================================
        // USER INTERFACE
        //==================================================================================================

        //
        // image
        //
        public static void SaveImageAs(this View view, string filename)
        {
            var bound = view.DocumentPresenter.BoundingBox;

            var workCanvas = view.WorkArea.WorkCanvas;

            view.DocumentPresenter.ClearSelection();

            var hiddenElements = new HashSet<UIElement>();

            // let node presenters collect the elements to hide in the image.
            foreach (var presenter in view.DocumentPresenter.Presenters.Values.OfType<NodePresenter>())
            {
                presenter.PrepareWriteImage(hiddenElements);
            }

            try
            {
                // Default is two pixels per unit; the margin is a tenth of the longer side, e.g.
                // 60 for a 600x400 bound.
                double scale = 2;

                double margin = Math.Max(bound.Width, bound.Height) / 10;

                bound = XMathUtil.Expand(bound, new Size(margin, margin));

                if (bound.Width * scale > MaxImageSize ||
                    bound.Height * scale > MaxImageSize)
                {
                    // Shrinks so the longer side becomes exactly MaxImageSize, e.g. an expanded
                    // 1500x800 bound gives scale 2000/1500, about 1.33.
                    scale = Math.Min(MaxImageSize / bound.Width, MaxImageSize / bound.Height);
                }

                // TransformGroup applies its children in order, so the bound's top-left is moved
                // to the origin before scaling.
                var transform = new TransformGroup()
                {
                    Children =
                    {
                        new TranslateTransform() { X = -bound.Left, Y = -bound.Top },
                        new ScaleTransform(scale, scale),
                    }
                };

                // From here the bound holds pixel size, used for the background and the bitmap;
                // the int casts below drop fractions.
                bound.Width *= scale;
                bound.Height *= scale;

                var ext = System.IO.Path.GetExtension(filename).ToLower();

                var dv = new DrawingVisual();
                DrawingContext dc = dv.RenderOpen();

                var docBounds = new Rect(0, 0, bound.Width, bound.Height);
                // Drawn before PushTransform, so the white fill covers the whole target in pixel
                // space.
                dc.DrawRectangle(new SolidColorBrush(Colors.White), null, docBounds);

                dc.PushTransform(transform);

                // Drawn in ascending ZIndex as on screen; OrderBy is stable, so equal ZIndex keeps
                // child order.
                foreach (var uiElement in workCanvas.Children.OfType<FrameworkElement>().OrderBy(o_=>Panel.GetZIndex(o_)))
                {
                    Render(uiElement, hiddenElements, dc);
                }

                // Pop matches the PushTransform above, and Close must come before the visual is
                // rendered.
                dc.Pop();

                dc.Close();

                // At 96 DPI one device-independent unit is one pixel.
                var bmp = new RenderTargetBitmap(
                                    (int)bound.Width, (int)bound.Height,
                                    96, 96,
                                    PixelFormats.Pbgra32);
                bmp.Render(dv);

                SaveAsImageFile(filename, ext, bmp);

                if (bmp != null) bmp.Clear(); // because of memory leak...
                bmp = null;

                // Forces a collection so the large bitmap is released at once.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // Any failure, including file errors from SaveAsImageFile, is logged and does not
                // reach the caller.
                DVMService.Instance.WriteException(ex);
            }
        }

        /// <summary>
        /// Only RenderTransform positions an element; Canvas.Left and Canvas.Top are not read.
        /// Element types other than the ones listed below draw nothing but still push and pop their
        /// transform.
        /// </summary>
        private static void Render(FrameworkElement uiElement, HashSet<UIElement> hiddenElements, DrawingContext drawingContext)
        {
            if (uiElement == null) return;

            // A hidden, collapsed or excluded element is skipped along with all its children.
            if (uiElement.Visibility != Visibility.Visible || hiddenElements.Contains(uiElement)) return;

            if (uiElement is Canvas)
            {
                var canvas = (uiElement as Canvas);

                // A canvas transform wraps all its children, so nested transforms compose; each
                // push is popped after the children.
                if (canvas.RenderTransform != null)
                    drawingContext.PushTransform(canvas.RenderTransform);

                foreach (var child in canvas.Children.OfType<FrameworkElement>().OrderBy(o_ => Panel.GetZIndex(o_)))
                {
                    Render(child, hiddenElements, drawingContext);
                }

                if (canvas.RenderTransform != null)
                    drawingContext.Pop();
            }
            else
            {
                if (uiElement.RenderTransform != null)
                    drawingContext.PushTransform(uiElement.RenderTransform);

                if (uiElement is Image)
                {
                    var image = (uiElement as Image);

                    // Drawn from the local origin at the element's set Width and Height.
                    var bounds = new Rect() { Width = image.Width, Height = image.Height };
                    drawingContext.DrawImage(image.Source, bounds);
                }
                else if (uiElement is System.Windows.Shapes.Path)
                {
                    var path = (uiElement as System.Windows.Shapes.Path);

                    var pen = new Pen(path.Stroke, path.StrokeThickness);

                    // Only the outline is drawn; the path's Fill is not used.
                    drawingContext.DrawGeometry(null, pen, path.Data);
                }
                else if (uiElement is Polygon)
                {
                    var path = (uiElement as Polygon);
                    // Points become one closed figure of straight segments, so fill and outline
                    // follow the polygon.
                    var points = path.Points.ToList();

                    var geometry = new PathGeometry();
                    var figure = new PathFigure()
                    {
                        StartPoint = points[0],
                        IsClosed = true,
                    };
                    geometry.Figures.Add(figure);

                    for (int i = 1; i < points.Count; i++)
                    {
                        figure.Segments.Add(new LineSegment(points[i], true));
                    }

                    var pen = new Pen(path.Stroke, path.StrokeThickness);

                    drawingContext.DrawGeometry(path.Fill, pen, geometry);
                }
                else if (uiElement is Polyline)
                {
                    var path = (uiElement as Polyline);
                    var points = path.Points.ToList();

                    var geometry = new PathGeometry();
                    // Same as the polygon but left open; WPF still fills an open figure as if it
                    // were closed.
                    var figure = new PathFigure()
                    {
                        StartPoint = points[0],
                    };
                    geometry.Figures.Add(figure);

                    for (int i = 1; i < points.Count; i++)
                    {
                        figure.Segments.Add(new LineSegment(points[i], true));
                    }

                    var pen = new Pen(path.Stroke, path.StrokeThickness);

                    drawingContext.DrawGeometry(path.Fill, pen, geometry);
                }
                else if (uiElement is Rectangle)
                {
                    var path = (uiElement as Rectangle);

                    var bounds = new Rect() { Width = path.Width, Height = path.Height };

                    var pen = new Pen(path.Stroke, path.StrokeThickness);

                    drawingContext.DrawRoundedRectangle(path.Fill, pen, bounds, path.RadiusX, path.RadiusY);
                }
                else if (uiElement is TextBlock)
                {
                    var textBlock = (uiElement as TextBlock);

                    // Text is always drawn in Arial, whatever the FontFamily, with size, direction
                    // and brush copied.
                    var ft = new FormattedText(
                                   textBlock.Text,
                                   System.Globalization.CultureInfo.CurrentCulture,
                                   textBlock.FlowDirection,
                                   new Typeface("Arial"),
                                   textBlock.FontSize,                 /* emSize */
                                   textBlock.Foreground);

                    ft.TextAlignment = TextAlignment.Left;

                    double x = 0;
                    // Vertically centred in Height; e.g. Width 100 and text width 40 gives x 30
                    // when centred, 60 when right-aligned, otherwise 0.
                    double y = (textBlock.Height - ft.Height) / 2;
                    if (textBlock.TextAlignment == TextAlignment.Center)
                    {
                        x = (textBlock.Width - ft.Width) / 2;
                    }
                    else if (textBlock.TextAlignment == TextAlignment.Right)
                    {
                        x = textBlock.Width - ft.Width;
                    }

                    drawingContext.DrawText(ft, new Point(x, y));
                }

                if (uiElement.RenderTransform != null)
                    drawingContext.Pop();
            }
        }

        /// <summary>
        /// The encoder is chosen from the lower-cased extension; for any other extension the file
        /// is still created but left empty.
        /// </summary>
        private static void SaveAsImageFile(string filename, string ext, RenderTargetBitmap bmp)
        {
            using (var fs = new FileStream(filename, FileMode.Create))
            {
                BitmapEncoder encoder = null;
                if (ext == ".jpg" || ext == ".jpeg")
                {
                    encoder = new JpegBitmapEncoder();
                }
                else if (ext == ".tif" || ext == ".tiff")
                {
                    encoder = new TiffBitmapEncoder();
                }
                else if (ext == ".png")
                {
                    encoder = new PngBitmapEncoder();
                }
                else if (ext == ".bmp")
                {
                    encoder = new BmpBitmapEncoder();
                }

                if (encoder != null)
                {
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(fs);
                }
            }
        }

        //
        // Zoom view
        //
        public static void ZoomRegion(this View view, Rect region)
        {
            // Empty or degenerate regions are ignored.
            if (region.IsEmpty || region.Width <= 0 || region.Height <= 0) return;

            double width = region.Width;
            double height = region.Height;
            double ratio = height / width;
            double ratio2 = view.ActualHeight / view.ActualWidth;
            // If the view is relatively taller than the region, height grows so the region's width
            // fills the view, e.g. a 200x100 region in an 800x800 view gives height 200.
            if (ratio2 > ratio)
            {
                // 갈쭉해짐
                height = width * ratio2;
            }

            view.Viewport.LookAt = new Core.XMath.XVector2()
            {
                X = (region.Left + region.Right) / 2,
                Y = (region.Top + region.Bottom) / 2,
            };
            // Centres on the region and adds ten percent to the height as a border.
            view.Viewport.Height = height * 1.1;
        }

        //
        // Auto scroll
        //
        private static DateTime s_prevAutoScrollTime;

        /// <summary>
        /// Expects repeated calls with a screen point. After more than 2 s without a step, the
        /// timestamp is set 1 s ahead, so the first step waits about 1.3 s; later steps come at
        /// least 300 ms apart.
        /// </summary>
        public static void AutoScroll(this View view, Point pt)
        {
            Point pt2 = view.ScreenToWorld(pt);
            var dur = DateTime.Now - s_prevAutoScrollTime;
            if (dur > new TimeSpan(0, 0, 0, 2, 0))
            {
                s_prevAutoScrollTime = DateTime.Now + new TimeSpan(0, 0, 0, 1, 0); // 1초 동안 더 delay 시켜라
            }
            else if (dur >= new TimeSpan(0, 0, 0, 0, 300))
            {
                // 스크롤 시켜준다.
                Rect bound = view.DocumentPresenter.BoundingBox;

                // Scrolling applies only while the pointer's world position lies in the content
                // bound widened by its own size.
                bound = XMathUtil.Expand(bound, new Size(bound.Width, bound.Height));

                if (bound.Contains(pt2)) // 내용물이 보이는 곳에 gaze 할 때만 적용
                {
                    bool left = pt.X < AutoScrollMargin;
                    bool right = pt.X > view.ActualWidth - AutoScrollMargin;
                    bool top = pt.Y < AutoScrollMargin;
                    bool bottom = pt.Y > view.ActualHeight - AutoScrollMargin;

                    if (left || right || top || bottom)
                    {
                        // Moves one edge band converted to world units, diagonally in a corner.
                        double unit = view.ScreenToWorldDistance(AutoScrollMargin);
                        var delta = new Core.XMath.XVector2()
                        {
                            X = left ? -unit : right ? unit : 0,
                            Y = top ? -unit : bottom ? unit : 0,
                        };

                        view.Viewport.LookAt += delta;

                        // Restarting the timer here spaces later steps by at least 300 ms.
                        s_prevAutoScrollTime = DateTime.Now;
                    }
                }
            }
        }
    }
}
