using System.Windows;

using Core.Views.Presenters;

using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Repeater of a unit, at the top of its cell in the repeater column, left of the unit, whose
    /// icon stands just above the same row; the wire runs from its right edge to the unit's
    /// bottom.
    /// </summary>
    [XElementPresenter]
    public class C_RepeaterPresenter : C_ControlUnitPresenter
    {
        public C_Repeater Repeater => Node as C_Repeater;

        public override double Width => ControlSolutionService.REPEATER_WIDTH;

        public override double Height => ControlSolutionService.REPEATER_HEIGHT;
    }

    /// <summary>
    /// The place of a unit's repeater before one is chosen: the top of its cell.
    /// </summary>
    [XElementPresenter]
    public class C_RepeaterDummyPresenter : C_DummyNodePresenter
    {
        public C_RepeaterDummy Dummy => Node as C_RepeaterDummy;

        public override double Width => ControlSolutionService.REPEATER_WIDTH;

        public override double Height => ControlSolutionService.REPEATER_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = CellRegion;
            m_region.Width = Width;
            m_region.Height = Height;
            X = m_region.X;
            Y = m_region.Y;
        }

        protected override void Place(DvmControlUnit unit, Point wsPt)
        {
            Dummy.Replace(unit);
        }
    }
}
