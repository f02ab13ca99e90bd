namespace DVMPro.Forms
{
    // The capacity correction dialogs PipingLayout.reviceCapacity opens for each kind of system.
    // They share one body: the air-cooled ones that of AbilityRevGeneralHydroNoSimops, the
    // water-cooled ones that of AbilityRevWaterHydroNoSimops. Which grids show follows the units
    // connected; whether hydro and indoor units run together follows the outdoor unit.

    /// <summary>Air-cooled outdoor unit with general indoor units.</summary>
    public class AbilityRev : AbilityRevGeneralHydroNoSimops
    {
        public AbilityRev(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>A split (CAC) outdoor unit and its indoor unit.</summary>
    public class AbilityRevSingle : AbilityRevGeneralHydroNoSimops
    {
        public AbilityRevSingle(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>Air-cooled outdoor unit with indoor and hydro units running together.</summary>
    public class AbilityRevGeneralHydroSimops : AbilityRevGeneralHydroNoSimops
    {
        public AbilityRevGeneralHydroSimops(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>Air-cooled outdoor unit with hydro units only.</summary>
    public class AbilityRevGeneralOnlyHydro : AbilityRevGeneralHydroNoSimops
    {
        public AbilityRevGeneralOnlyHydro(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>Water-cooled outdoor unit with general indoor units.</summary>
    public class AbilityRevWater : AbilityRevWaterHydroNoSimops
    {
        public AbilityRevWater(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>Water-cooled outdoor unit with indoor and hydro units running together.</summary>
    public class AbilityRevWaterHydroSimops : AbilityRevWaterHydroNoSimops
    {
        public AbilityRevWaterHydroSimops(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }

    /// <summary>Water-cooled outdoor unit with hydro units only.</summary>
    public class AbilityRevWaterOnlyHydro : AbilityRevWaterHydroNoSimops
    {
        public AbilityRevWaterOnlyHydro(int outdoorId, double pipeLen, double head) : base(outdoorId, pipeLen, head) { }
    }
}
