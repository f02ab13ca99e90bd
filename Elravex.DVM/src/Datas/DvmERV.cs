namespace Elravex.DVM.Datas
{
    /// <summary>
    /// Ventilation unit of a connection ("erv" element). It is wired like an indoor unit, and it
    /// carries the building it stands in, as an outdoor unit does.
    /// </summary>
    public class DvmERV : DvmInDoor
    {
        [DvmProperty(Tag = "class")]
        public string Class { get; set; }

        [DvmProperty(Tag = "bldId")]
        public int BuildingID { get; set; }

        [DvmProperty(Tag = "bldName")]
        public string BuildingName { get; set; }
    }
}
