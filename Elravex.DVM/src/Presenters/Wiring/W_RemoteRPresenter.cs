using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Views.Presenters;

using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.Wiring
{
    /// <summary>
    /// Reference to a remote controller of the indoor unit's group (slot num 1 or 2): a small box
    /// carrying the sign of that group's controller. Without a group the reference shows nothing,
    /// and W_InDoorPresenter places the labelled one nearest the unit.
    /// </summary>
    [XElementPresenter]
    public class W_RemoteRPresenter : W_NodePresenter
    {
        private static double LineThick = 0.5;
        private Rectangle m_rectangle;

        public W_RemoteRPresenter()
        {
            ZOrder = 10;
        }

        public W_RemoteR RemoterR => Node as W_RemoteR;

        public override double Width => WiringService.REMOTE_R_WIDTH;
        public override double Height => WiringService.REMOTE_R_HEIGHT;

        /// <summary>
        /// The sign of the group's controller: W_InDoor.wrsign for slot 1, wrsign2 for slot 2;
        /// null when the slot has no group.
        /// </summary>
        public override string Label0
        {
            get
            {
                var inDoor = RemoterR.Parent as W_InDoor;
                if (inDoor == null || string.IsNullOrEmpty(RemoterR.wrgrp))
                    return null;
                return RemoterR.num == 1 ? inDoor.wrsign : RemoterR.num == 2 ? inDoor.wrsign2 : null;
            }
        }

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    m_region = new Rect(X, Y, Width, Height);
                return m_region;
            }
        }

        public override void Update()
        {
            m_region = new Rect(X, Y, Width, Height);
            base.Update();
            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(WiringService.COLOR_REMOTE_BOARD),
                    StrokeThickness = LineThick,
                };
                Board.Children.Add(m_rectangle);
            }
            m_rectangle.RenderTransform = new TranslateTransform(0, 0);
            // An unlabelled reference is not drawn.
            m_rectangle.Visibility = string.IsNullOrEmpty(Label0) ? Visibility.Hidden : Visibility.Visible;
            OnIsSelectedChanged();
        }

        /// <summary>
        /// The sign is centred in the box.
        /// </summary>
        protected override void UpdateLabel()
        {
            var text = Label0;
            if (string.IsNullOrEmpty(text))
            {
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
                return;
            }
            if (m_label0 == null)
            {
                m_label0 = new TextBlock
                {
                    FontSize = WiringService.INDOOR_NUMBER_FONT_SIZE,
                    TextAlignment = TextAlignment.Center,
                };
                m_label0.SetValue(Canvas.ZIndexProperty, 10);
                Board.Children.Add(m_label0);
            }
            var size = MeasureTextSize(text, WiringService.INDOOR_NUMBER_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
            m_label0.Text = text;
            m_label0.Width = Width;
            m_label0.Height = size.Height;
            m_label0.RenderTransform = new TranslateTransform(0, (Height - size.Height) / 2);
        }

        public override void Clear()
        {
            base.Clear();
            m_rectangle = null;
        }

        protected override void OnIsSelectedChanged()
        {
            if (m_rectangle == null)
                return;
            m_rectangle.StrokeThickness = LineThick;
            if (IsSelected) m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_REMOTE_BOARD);
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_rectangle);
        }

        /// <summary>
        /// A labelled reference is exported as its box and sign; an unlabelled one not at all.
        /// </summary>
        internal override List<CAD.CadEntity> GetCadEntities()
        {
            var ents = new List<CAD.CadEntity>();
            if (string.IsNullOrEmpty(Label0))
                return ents;
            var ents0 = base.GetCadEntities();
            if (ents0 != null) ents.AddRange(ents0);
            var r = new Rect(X, Y, Width, Height);
            ents.Add(new CAD.CadPLine
            {
                Node = Node,
                Points = new List<Point> { r.TopLeft, r.TopRight, r.BottomRight, r.BottomLeft, r.TopLeft }
            });
            return ents;
        }
    }
}
