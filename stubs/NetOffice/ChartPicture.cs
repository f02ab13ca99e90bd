// Stand-in for the chart drawing of Microsoft Excel (a host program that can't run here): draws an
// XY chart of the series a chart holds into a picture file with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace NetOffice.ExcelApi
{
    internal static class ChartPicture
    {
        const int Left = 70, Right = 20, Top = 20, Bottom = 55;

        /// <summary>
        /// No legend and no chart title are drawn here, whatever the chart's settings say, while
        /// Excel's own export shows them when the chart has them.
        /// </summary>
        public static void Draw(string fileName, int width, int height, List<List<KeyValuePair<double, double>>> series,
            string xTitle, string yTitle, bool yUpward, bool smooth)
        {
            var all = series.SelectMany(s => s).ToList();
            double x0, x1, xStep, y0, y1, yStep;
            Scale(all.Select(p => p.Key), out x0, out x1, out xStep);
            Scale(all.Select(p => p.Value), out y0, out y1, out yStep);

            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Pen grid = new Pen(Color.Gainsboro), axis = new Pen(Color.Black), line = new Pen(Color.RoyalBlue, 2f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                Rectangle plot = new Rectangle(Left, Top, width - Left - Right, height - Top - Bottom);
                Func<double, float> px = v => (float)(plot.Left + (v - x0) / (x1 - x0) * plot.Width);
                Func<double, float> py = v => (float)(plot.Bottom - (v - y0) / (y1 - y0) * plot.Height);

                for (double v = x0; v <= x1 + xStep / 2; v += xStep)
                {
                    g.DrawLine(grid, px(v), plot.Top, px(v), plot.Bottom);
                    string label = Label(v);
                    SizeF size = g.MeasureString(label, font);
                    g.DrawString(label, font, Brushes.Black, px(v) - size.Width / 2, plot.Bottom + 4);
                }
                for (double v = y0; v <= y1 + yStep / 2; v += yStep)
                {
                    g.DrawLine(grid, plot.Left, py(v), plot.Right, py(v));
                    string label = Label(v);
                    SizeF size = g.MeasureString(label, font);
                    g.DrawString(label, font, Brushes.Black, plot.Left - size.Width - 4, py(v) - size.Height / 2);
                }
                g.DrawRectangle(axis, plot);

                // Every series is drawn with the one blue pen, so series can't be told apart,
                // whereas Excel by default gives each series its own colour.
                foreach (var s in series)
                {
                    PointF[] pts = s.Select(p => new PointF(px(p.Key), py(p.Value))).ToArray();
                    if (pts.Length == 1)
                        g.FillEllipse(Brushes.RoyalBlue, pts[0].X - 3, pts[0].Y - 3, 6, 6);
                    else if (pts.Length == 2 || (pts.Length > 2 && !smooth))
                        g.DrawLines(line, pts);
                    else if (pts.Length > 2)
                        g.DrawCurve(line, pts);
                }

                if (!string.IsNullOrEmpty(xTitle))
                {
                    SizeF size = g.MeasureString(xTitle, font);
                    g.DrawString(xTitle, font, Brushes.Black, plot.Left + (plot.Width - size.Width) / 2, height - size.Height - 6);
                }
                if (!string.IsNullOrEmpty(yTitle))
                {
                    SizeF size = g.MeasureString(yTitle, font);
                    GraphicsState state = g.Save();
                    g.TranslateTransform(6, plot.Top + plot.Height / 2f);
                    if (yUpward)
                        g.RotateTransform(-90);
                    g.DrawString(yTitle, font, Brushes.Black, yUpward ? -size.Width / 2 : 0, 0);
                    g.Restore(state);
                }
                // Written through a managed stream, so the file goes where the framework's file
                // functions would put it.
                using (FileStream fs = File.Create(fileName))
                    bmp.Save(fs, Format(fileName));
            }
        }

        /// <summary>An axis from 0 (or below the smallest negative value) to a round number past the largest.</summary>
        static void Scale(IEnumerable<double> values, out double min, out double max, out double step)
        {
            double lo = values.DefaultIfEmpty(0).Min(), hi = values.DefaultIfEmpty(1).Max();
            // The axis is always stretched down to 0 at least, even when all values lie far above
            // it. Excel's automatic scaling can start an axis above 0 when the values lie close
            // together, so the pictures this stub draws may be scaled differently.
            lo = Math.Min(lo, 0);
            if (hi <= lo)
                hi = lo + 1;
            double raw = (hi - lo) / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            step = (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
            min = Math.Floor(lo / step) * step;
            max = Math.Ceiling(hi / step) * step;
        }

        static string Label(double v) { return Math.Round(v, 10).ToString("G6"); }

        static ImageFormat Format(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".gif": return ImageFormat.Gif;
                case ".bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Png;
            }
        }
    }
}
