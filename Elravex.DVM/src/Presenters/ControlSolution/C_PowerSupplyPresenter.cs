using System.Windows;

using Core.Views.Presenters;

using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Power supply of a unit, in the power column: OUTDOOR_POWER_SPAN_H into its cell and
    /// OUTDOOR_POWER_SPAN_V below the cell's top. An outdoor unit's supply is in the row above the
    /// unit's, so it stands over the unit's icon.
    /// </summary>
    [XElementPresenter]
    public class C_PowerSupplyPresenter : C_ControlUnitPresenter
    {
        public override double Width => ControlSolutionService.POWER_SUPPLY_WIDTH;

        public override double Height => ControlSolutionService.POWER_SUPPLY_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = PowerSupplyRegion(this);
            X = m_region.X;
            Y = m_region.Y;
        }

        internal static Rect PowerSupplyRegion(C_NodePresenter presenter)
        {
            var region = presenter.CellRegion;
            region.X += ControlSolutionService.OUTDOOR_POWER_SPAN_H;
            region.Y += ControlSolutionService.OUTDOOR_POWER_SPAN_V;
            region.Width = presenter.Width;
            region.Height = presenter.Height;
            return region;
        }
    }

    /// <summary>
    /// The place of a unit's power supply before one is chosen.
    /// </summary>
    [XElementPresenter]
    public class C_PowerSupplyDummyPresenter : C_DummyNodePresenter
    {
        public C_PowerSupplyDummy Dummy => Node as C_PowerSupplyDummy;

        public override double Width => ControlSolutionService.POWER_SUPPLY_WIDTH;

        public override double Height => ControlSolutionService.POWER_SUPPLY_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = C_PowerSupplyPresenter.PowerSupplyRegion(this);
            X = m_region.X;
            Y = m_region.Y;
        }

        protected override void Place(DvmControlUnit unit, Point wsPt)
        {
            Dummy.Replace(unit);
        }
    }
}
