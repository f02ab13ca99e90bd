using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// Open end of a pipe in manual drawing: a dashed box BLANK_WIDTH wide that takes the indoor
    /// units and parts dropped on it (P_BlankNode's Drop methods, one transaction each).
    /// </summary>
    [XElementPresenter]
    public class P_BlankNodePresenter : P_NodePresenter
    {
        Rectangle m_rectangle;

        public P_BlankNode Blank
        {
            get { return Element as P_BlankNode; }
        }

        public override double Width
        {
            get { return PipingService.BLANK_WIDTH; }
        }

        public override double Height
        {
            get { return PipingService.NODE_HEIGHT; }
        }

        public override void Update()
        {
            base.Update();

            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeDashArray = new DoubleCollection { 2, 2 },
                    StrokeThickness = 1
                };
                // Centred vertically on the node's Y, as the bounding box.
                m_rectangle.RenderTransform = new TranslateTransform(0, -Height / 2);
                Board.Children.Add(m_rectangle);
            }
            OnIsSelectedChanged();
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
            m_rectangle.StrokeThickness = 1;
            if (IsSelected) m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else m_rectangle.Stroke = new SolidColorBrush(Colors.Gray);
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
        /// A blank is not part of the drawing.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            return new List<CadEntity>();
        }

        internal override void PrepareWriteImage(HashSet<UIElement> hide)
        {
            if (m_rectangle != null)
                hide.Add(m_rectangle);
            base.PrepareWriteImage(hide);
        }

        #region Drop feature

        /// <summary>
        /// The units of type T in the list dragged from the panel; null where no list is dragged.
        /// </summary>
        protected static List<T> DroppedInDoors<T>(DragEventArgs e) where T : IDvmInDoor
        {
            var data = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
            return data != null ? data.OfType<T>().ToList() : null;
        }

        static T DroppedNode<T>(DragEventArgs e) where T : P_Node
        {
            return e.Data.GetFormats().Select(o_ => e.Data.GetData(o_)).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Drops are taken only while the layout is drawn by hand; the box turns blue while
        /// something it takes is over it.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            if (Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Auto) return;

            if (AcceptsDrop(e))
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Blue);
                m_rectangle.StrokeThickness = 2;
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Whether what is dragged is something this blank takes.
        /// </summary>
        protected virtual bool AcceptsDrop(DragEventArgs e)
        {
            var inDoors = DroppedInDoors<DvmInDoor>(e);
            var dvmMat = e.Data.GetData(typeof(DvmMaterial));
            var node = DroppedNode<P_Node>(e);
            return (inDoors != null && inDoors.Count > 0) || dvmMat != null || node is P_Material || node is P_InDoor;
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            OnIsSelectedChanged();
        }

        protected override void OnDrop(DragEventArgs e)
        {
            OnIsSelectedChanged();
            if (Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Auto) return;

            var inDoors = DroppedInDoors<DvmInDoor>(e);
            var dvmMat = e.Data.GetData(typeof(DvmMaterial)) as DvmMaterial;
            var material = DroppedNode<P_Material>(e);
            var inDoor = DroppedNode<P_InDoor>(e);

            if (inDoors != null && inDoors.Count > 0)
            {
                Run(() => Blank.DropInDoors(inDoors));
            }
            else if (dvmMat != null)
            {
                // The part is chosen first (a joint goes in at once); it is placed from the
                // selector's callback.
                ShowMaterialSelector(dvmMat, dvmMat_ => Run(() => Blank.DropMaterial(dvmMat_)));
            }
            else if (material != null)
            {
                Run(() => Blank.DropMaterial(material));
            }
            else if (inDoor != null)
            {
                Run(() => Blank.DropInDoor(inDoor));
            }

            e.Handled = true;
        }

        /// <summary>
        /// One transaction per drop; a drop that throws is rolled back as a whole.
        /// </summary>
        protected void Run(Action drop)
        {
            var document = Document;
            document.BeginTransaction();
            try
            {
                drop();
                document.EndTransaction();
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
                document.AbortTransaction();
            }
        }

        #endregion
    }
}
