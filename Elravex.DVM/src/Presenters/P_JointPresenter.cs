using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// Branch joint of the piping diagram: a fork JOINT_WIDTH wide, entered at the left middle
    /// and leaving on the right edge, one output above the centre line and one below it.
    /// </summary>
    [XElementPresenter]
    public class P_JointPresenter : P_MaterialPresenter
    {
        Polygon m_path;

        public P_Joint Joint
        {
            get { return Element as P_Joint; }
        }

        /// <summary>
        /// The models the system check chose for the two ports; empty before a check.
        /// </summary>
        public override string Label0
        {
            get { return string.IsNullOrEmpty(Joint.Model) ? null : Joint.Model; }
        }

        public override string Label1
        {
            get { return string.IsNullOrEmpty(Joint.Model1) ? null : Joint.Model1; }
        }

        public override double Width
        {
            get { return PipingService.JOINT_WIDTH; }
        }

        public override double Height
        {
            get { return PipingService.JOINT_HEIGHT; }
        }

        public override void Update()
        {
            // The region is set before base.Update, whose label pass unions the label bounds in.
            m_region = new Rect(X, Y - Height / 2, Width, Height);
            base.Update();

            if (m_path == null)
            {
                var w = Width;
                var h = Height;
                // A fork centred on the origin's row: a stem from the left edge that opens to the
                // full height at the right edge.
                m_path = new Polygon
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 1,
                    Fill = new SolidColorBrush(Colors.White),
                    Points = new PointCollection
                    {
                        new Point(0, -h / 6),
                        new Point(w / 2, -h / 6),
                        new Point(w, -h / 2),
                        new Point(w, h / 2),
                        new Point(w / 2, h / 6),
                        new Point(0, h / 6),
                    }
                };
                Board.Children.Add(m_path);
            }
            OnIsSelectedChanged();
        }

        public override void Clear()
        {
            base.Clear();
            m_path = null;
        }

        protected override void OnIsSelectedChanged()
        {
            if (m_path == null)
                return;
            if (IsSelected) m_path.Stroke = new SolidColorBrush(Colors.Red);
            else m_path.Stroke = new SolidColorBrush(Colors.Black);
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_path);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_path);
        }

        /// <summary>
        /// In the drawing the joint is its block, DWG_JOINT_WIDTH by DWG_JOINT_HEIGHT from the
        /// node's location, the size the pipes' CAD paths are routed for (GetJointOutPath).
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            var entities = base.GetCadEntities() ?? new List<CadEntity>();
            entities = entities.Where(o_ => !(o_ is CadPLine)).ToList();
            entities.Add(new CadBlock
            {
                Node = Node,
                Block = Joint.Block,
                Bound = new Rect(X, Y - PipingService.DWG_JOINT_HEIGHT / 2, PipingService.DWG_JOINT_WIDTH, PipingService.DWG_JOINT_HEIGHT)
            });
            return entities;
        }
    }
}
