/*
 * Positions a joint inside a chiller's module grid on the piping canvas. X and Y are computed from
 * the parent chiller presenter's module origin, the joint's Column and Row, and the PipingService
 * module size constants. The presenter draws no shape of its own and returns no CAD entities.
 */
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters.Piping {
    [XElementPresenter]
    public class P_ChillerJointPresenter : P_NodePresenter {
        Rectangle m_rectangle;

        public P_ChillerJointPresenter() : base() {

        }

        public P_ChillerJoint ChillerJoint {
            get {
                return Element as P_ChillerJoint;
            }
        }

        public P_ChillerPresenter ChillerPresenter {
            get { return DocumentPresenter.GetPresenter<P_ChillerPresenter>(ChillerJoint.Parent); }
        }

        /// <summary>
        /// Each column takes width + 2*hz_margin, and the joint sits at the column's centre,
        /// width/2 in. For example, with width 10, margin 2 and origin 0, column 1 gives 14 + 5 =
        /// 19.
        /// </summary>
        public override double X {
            get {
                var chiller = ChillerJoint.Parent as P_Chiller;

                int column_size = ChillerPresenter.Chiller.ModuleColumnSize;

                double width        = PipingService.CHILLER_MODULE_WIDTH,
                       height       = PipingService.CHILLER_MODULE_HEIGHT,
                       hz_margin    = PipingService.CHILLER_MODULE_HORZ_MARGIN,
                       empty_thick  = PipingService.CHILLER_MODULE_EMPTY_THICK;

                int column = ChillerJoint.Column,
                    row    = ChillerJoint.Row;



                // Looks for the sibling with the highest column in the same row. Reference
                // equality then decides whether that sibling is this joint.
                var last_joint = chiller.Children.OfType<P_ChillerJoint>()
                    .Where(o_ => o_.Row == row)
                    .OrderBy(o_ => o_.Column)
                    .LastOrDefault();

                if (row > 0 && last_joint == ChillerJoint) { // 我是此行最后一个 且 不是第一行： 
                    column = chiller.ModuleColumnSize + 1;
                }


                double ret = 0;
                // A joint moved to ModuleColumnSize + 1 always exceeds column_size, so the
                // correction below applies to it.
                ret = ChillerPresenter.ModuleOrignX + column * (width + hz_margin * 2) + width / 2;


                if (column > column_size) { // 尾位动
                    // With width 10, margin 2 and a column size of 3, the moved joint starts at
                    // 4*14 + 5 = 61. It is then pulled back by 11 to 50, plus half of empty_thick.
                    ret -= width + hz_margin / 2;
                    ret += empty_thick / 2;
                }

                return ret;
            }
        }

        public override double Y {
            get {
                double width        = PipingService.CHILLER_MODULE_WIDTH,
                       height       = PipingService.CHILLER_MODULE_HEIGHT,
                       vert_margin  = PipingService.CHILLER_MODULE_VERT_MARGIN;

                int column = ChillerJoint.Column,
                    row    = ChillerJoint.Row;

                // Rows step by height + vert_margin, and the joint sits half a margin below the
                // module's bottom edge. For example, with height 8, margin 4 and row 1, the result
                // is the origin plus 12 + 8 + 2, which is the origin plus 22.
                return ChillerPresenter.ModuleOrignY + row * (height + vert_margin) + height + vert_margin / 2;
            }
        }

        /// <summary>
        /// The joint contributes nothing to CAD export.
        /// </summary>
        internal override List<CadEntity> GetCadEntities() {
            return new List<CadEntity>();
        }

        public override void Update() {
            base.Update();
        }

        public override void Clear() {
            base.Clear();

            m_rectangle = null;
        }

    }
}
