namespace Elravex.DVM.Datas
{
    /// <summary>
    /// Control device of the catalogue (central controller, repeater, power supply, watt meter
    /// ...), read from a "unit" element of the control unit list; Group is the name of the group
    /// element it was listed under.
    /// </summary>
    public class DvmControlUnit : DvmData
    {
        public string Group { get; set; }

        /// <summary>
        /// Number of channels towards the upper units.
        /// </summary>
        [DvmProperty(Tag = "pp")]
        public int ParentPort { get; set; }

        /// <summary>
        /// Number of channels towards the lower units.
        /// </summary>
        [DvmProperty(Tag = "cp")]
        public int ChildPort { get; set; }

        /// <summary>
        /// The diagram shows the channel numbers of the unit.
        /// </summary>
        [DvmProperty(Tag = "chnum")]
        public bool ChNum { get; set; }

        /// <summary>
        /// The unit carries a number the user edits.
        /// </summary>
        [DvmProperty(Tag = "editNum")]
        public bool EditNum { get; set; }
    }
}
