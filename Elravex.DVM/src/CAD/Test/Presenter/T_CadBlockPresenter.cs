/*
 * Draws a red outline rectangle on the view's work canvas at the bound of the wrapped CAD block.
 * Update builds the rectangle and adds it to the canvas once, then reuses it. Clear removes it
 * from the canvas and resets the field, so the next Update builds a fresh one from the block's
 * current bound.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Views;
using Core.Views.Presenters;

using Elravex.DVM.CAD.Test.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.CAD.Test.Presenter
{
    [XElementPresenterAttribute]
    public class T_CadBlockPresenter : ElementPresenter
    {
        public T_CadBlock T_CadBlock { get { return Element as T_CadBlock; } }

        private Rectangle m_rectangle = null;

        private Rect m_region = Rect.Empty;

        public override Rect BoundingBox
        {
            // The block's bound is cached on first read and Clear does not reset it, so later
            // reads keep that first value.
            get { if (m_region.IsEmpty) m_region = T_CadBlock.CadBlock.Bound; return m_region; }
        }
        public override void Update()
        {
            try
            {
                if (m_rectangle == null)
                {
                    var bd = T_CadBlock.CadBlock.Bound;

                    m_rectangle = new Rectangle()
                    {
                        Width = bd.Width,
                        Height = bd.Height,
                        Stroke = new SolidColorBrush(Colors.Red),
                        StrokeThickness = 1,
                    };
                    // Size goes on Width and Height and position on a translate, which matches how
                    // ViewExtension.Render redraws a Rectangle from its local origin plus its
                    // RenderTransform.
                    m_rectangle.RenderTransform = new TranslateTransform() { X = bd.X, Y = bd.Y };
                    View.WorkArea.WorkCanvas.Children.Add(m_rectangle);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and base.Update still runs.
                DVMService.Instance.WriteException(ex);
            }

            base.Update();
        }

        public override void Clear()
        {
            if (m_rectangle != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_rectangle);
                m_rectangle = null;
            }

            base.Clear();
        }
    }
}
