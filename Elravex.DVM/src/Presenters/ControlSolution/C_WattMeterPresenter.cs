using System.Windows;

using Core.Views.Presenters;

using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Watt meter (power distribution unit) in the watt meter column: the meters of a row stand
    /// side by side by their Number, WATT_METER_SPAN apart. The wires from the units come in from
    /// below, one per input channel along the bottom edge.
    /// </summary>
    [XElementPresenter]
    public class C_WattMeterPresenter : C_ControlUnitPresenter
    {
        public C_WattMeter WattMeter => Node as C_WattMeter;

        public override double Width => ControlSolutionService.WATT_METER_WIDTH;

        public override double Height => ControlSolutionService.WATT_METER_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = WattMeterRegion(this);
            X = m_region.X;
            Y = m_region.Y;
        }

        internal static Rect WattMeterRegion(C_NodePresenter presenter)
        {
            var region = presenter.CellRegion;
            region.X += (ControlSolutionService.WATT_METER_WIDTH + ControlSolutionService.WATT_METER_SPAN) * presenter.Node.Number;
            region.Width = presenter.Width;
            region.Height = presenter.Height;
            return region;
        }

        /// <summary>
        /// Where the wire of input channel number ends: the bottom edge, divided evenly among the
        /// input channels. With 3 inputs on a meter 100 wide at X 0, channel 1 ends at X 50.
        /// </summary>
        public Point GetInputWireEnd(int number)
        {
            var r = Rect;
            var count = WattMeter.ParentPortCount;
            return new Point(r.X + r.Width * (number + 1) / (count + 1), r.Y + r.Height);
        }
    }

    /// <summary>
    /// The place of the next watt meter: the meter column's cell, after the meters placed so far
    /// (the dummy's Number counts them). A unit dropped on it becomes a watt meter there.
    /// </summary>
    [XElementPresenter]
    public class C_WattMeterDummyPresenter : C_DummyNodePresenter
    {
        public C_WattMeterDummy Dummy => Node as C_WattMeterDummy;

        public override double Width => ControlSolutionService.WATT_METER_WIDTH;

        public override double Height => ControlSolutionService.WATT_METER_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = C_WattMeterPresenter.WattMeterRegion(this);
            X = m_region.X;
            Y = m_region.Y;
        }

        protected override void Place(DvmControlUnit unit, Point wsPt)
        {
            Dummy.Replace(unit);
        }
    }
}
