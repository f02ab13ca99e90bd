namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Marks the presenters of placeholder nodes (power supply and repeater dummies). They wait
    /// for a control unit to be dropped on them; their wires are left out of images and drawings.
    /// </summary>
    public interface IC_DummyPresenter
    {
    }
}
