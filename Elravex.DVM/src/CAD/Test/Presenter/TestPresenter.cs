/*
 * Draws test CAD elements on the view's work canvas: one presenter turns a CAD text into a
 * TextBlock, the other turns a CAD polyline into a black Path and reports its bounding box. Each
 * builds its WPF object on the first Update only and adds it to View.WorkArea.WorkCanvas. Clear
 * removes the object and nulls the field, so the next Update builds it again from the element's
 * current data. Exceptions thrown while building go to DVMService's WriteException instead of
 * propagating.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core;
using Core.Views;
using Core.Views.Presenters;
using Microsoft.Win32;
using Elravex.DVM.CAD.Test.Models;

namespace Elravex.DVM.CAD.Test.Presenter
{
    [XElementPresenter]
    public class T_CadTextPresenter : ElementPresenter
    {
        TextBlock m_textBlock;
        public T_CadText T_CadText { get { return Element as T_CadText; } }

        public override void Update()
        {
            try
            {
                // Built once; later Updates leave the TextBlock as it is, so changes to the text
                // show only after Clear.
                if (m_textBlock == null)
                {
                    // The CAD text's Height is used directly as the font size, and its position is
                    // applied as a translation from the canvas origin.
                    m_textBlock = new TextBlock() { Text = T_CadText.CadText.Text, FontSize = T_CadText.CadText.Height };
                    m_textBlock.RenderTransform = new TranslateTransform() { X = T_CadText.CadText.Pos.X, Y = T_CadText.CadText.Pos.Y };
                    View.WorkArea.WorkCanvas.Children.Add(m_textBlock);
                }
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }
        }

        public override void Clear()
        {
            if (m_textBlock != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_textBlock);
                m_textBlock = null;
            }
            base.Clear();
        }
    }

    [XElementPresenter]
    public class T_CadPLinePresenter : ElementPresenter
    {
        Path m_path;
        /// <summary>
        /// Rect.Empty marks the box as not yet computed; it is filled on first read and not
        /// recomputed afterwards.
        /// </summary>
        Rect m_region = Rect.Empty;
        public T_CadPLine T_CadPLine { get { return Element as T_CadPLine; } }

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                {
                    Point min = new Point(double.MaxValue, double.MaxValue);
                    Point max = new Point(double.MinValue, double.MinValue);

                    foreach (var point in T_CadPLine.CadPLine.Points)
                    {
                        min.X = Math.Min(min.X, point.X);
                        min.Y = Math.Min(min.Y, point.Y);
                        max.X = Math.Max(max.X, point.X);
                        max.Y = Math.Max(max.Y, point.Y);
                    }

                    // For points (0,0), (10,5) and (3,-2) the loop gives min (0,-2) and max
                    // (10,5), so the box is X 0, Y -2, Width 10, Height 7.
                    m_region = new Rect() { X = min.X, Y = min.Y, Width = max.X - min.X, Height = max.Y - min.Y };
                }

                return m_region;
            }
        }

        public override void Update()
        {
            try
            {
                if (m_path == null)
                {
                    m_path = new Path { Stroke = new SolidColorBrush(Colors.Black), StrokeThickness = 1 };
                    View.WorkArea.WorkCanvas.Children.Add(m_path);

                    PathGeometry pg = new PathGeometry();
                    m_path.Data = pg;

                    var points = T_CadPLine.CadPLine.Points;

                    // The figure starts at the first point and adds one stroked segment for each
                    // later point, so n points give n-1 segments and the shape is left open.
                    PathFigure pathFigure = new PathFigure();
                    pathFigure.StartPoint = points[0];
                    for (int i = 1; i < points.Count; i++)
                    {
                        pathFigure.Segments.Add(new LineSegment(points[i], true));
                    }
                    pg.Figures.Add(pathFigure);
                }

                // base.Update runs on every call, including calls that skip building the path.
                base.Update();
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }
        }

        public override void Clear()
        {
            if (m_path != null)
            {
                // Nulling m_path lets the next Update build a fresh path; base.Clear runs either
                // way.
                View.WorkArea.WorkCanvas.Children.Remove(m_path);
                m_path = null;
            }
            base.Clear();
        }
    }
}
