namespace DVMPro.Forms
{
    /// <summary>
    /// Capacity correction of a water-cooled outdoor unit: the dialog of the air-cooled ones with the
    /// entering water temperatures, and its own handlers for the altitude box, the airflow lists and
    /// the indoor design temperatures.
    /// </summary>
    public partial class AbilityRevWaterHydroNoSimops
    {
        public AbilityRevWaterHydroNoSimops(int outdoorId, double pipeLen, double head)
            : base(outdoorId, pipeLen, head, true)
        {
            // chkAltitude_CheckedChanged flips the box, so both start in step.
            txtAltitude.Enabled = chkAltitude.Checked;
        }
    }
}
