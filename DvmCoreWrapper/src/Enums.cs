using System.Linq;

namespace DvmCoreWrapper
{
    /// <summary>
    /// Values are explicit, so members keep their numbers if reordered.
    /// </summary>
    public enum DvmHyMode : int
    {
        kIndoor = 0,
        kHydroHE = 1,
        kHydroHT = 2
    }

    /// <summary>
    /// Each quantity takes its own block of ten codes. The names are those the program uses; a
    /// second name for the same code (AIRPLU_CMH, _kPa, _LITperMIN, _WATT, _WATTperWATT) is the
    /// unit the reports test for.
    /// </summary>
    public enum DvmUnitConst : int
    {
        // Pipe diameter: mm, inch
        PipeDiaMillimeter = 0, PipeDiaInch = 1,

        // Area: m2, ft2
        SquareMeter = 10, SquareFeet = 12, 

        // Length or Height: m, ft
        LenMeter = 20, LenFeet =21,

        // Temperature: degC, degF, K
        Temper1 = 30, Temper2 = 31, Temper3 =32,

        // Gravity or weight
        WeightKg = 40, WeightLb = 41,

        // Capacity or Power
        CapacityKW = 50, CapacityKcalH = 51, CapacityBtuH = 52, CapacityTon = 53,

        // Air flow rate: CMM, CMH, CFM, L/s
        AirVolume1 = 60, AirVolume2 = 61, AirVolume3 = 62, AirVolume4 = 63, AIRPLU_CMH = AirVolume2,
        
        // Static pressure: mmAq, Pa, inWG, ftWG
        StPress1 = 70, StPress2 = 71, StPress3 = 72, StPress4 = 73, _kPa = StPress2,

        // Piping length: m, ft
        PipeLenMeter = 80, PipeLenFeet = 81,

        // Water flow rate: L/min, GPM
        FlowRate1 = 100, FlowRate2 = 101, _LITperMIN = FlowRate1,

        // Volume: litre, gallon
        WaterVolume1 = 110, WaterVolume2 = 111,

        // Efficiency: W/W (COP), Btu/Wh (EER), kW/ton
        Efficiency1 = 120, Efficiency2 = 121, Efficiency3 = 122, _WATT = Efficiency1, _WATTperWATT = Efficiency3,

        // Volume: m3, ft3
        CubicMeter = 130, CubicFeet = 131

    }

    /// <summary>
    /// all cap rev errors will be minus numbers
    /// and all alerts and capacity checks will start from -200
    /// and all system-check errors will start from -300
    /// </summary>
    public enum DvmCapRevErr : int
    {
        #region cap revise result errors
        // Setup or selection done
        OK = 0,
        DVM_CAP_CAP_SUCCESS = OK,

        // Capacity revised
        CROK_NONAME = 1,

        // Capacity revise error. std data, etc
        DVM_CAP_ERR_READER = -100,
        /// <summary>
        /// Apart from CROK_NONAME, which is 1, and OK, which is 0, every member is negative, so a
        /// result below zero always means an error.
        /// </summary>
        DVM_CAP_ERR_INVALID_ARG = -101,
        DVM_CAP_MSG_MULT_RESULT = -102,

        // Units not found or not fitting
        DVM_CAP_ERR_OUTDOOR = -201,
        DVM_CAP_ERR_MIX_OUTDOOR = -202,
        DVM_CAP_ERR_INDOOR = -203,
        DVM_CAP_ERR_CAPCURVE = -204,
        DVM_CAP_ERR_SUMOFIDU = -205,
        DVM_CAP_ERR_DATAREVISION = -206,
        DVM_CAP_ERR_SMALL_TOTAL_CAP = -207,
        DVM_CAP_ERR_OVER_INDOOR_CONNECT_RATIO = -208,
        ERROR_UNSELECTED_INDOOR = -209,
        ERROR_UNSELECTED_OUTDOOR = -210,
        ERROR_UNSELECTED_MIX_RANGE = -211,
        ALERT_AA_EXPAND_EFFCIENCY = -212,
        ALERT_SESSION_RATE_OVER = -213,
        ERROR_AA_MODE_1 = -214,
        ERROR_AA_MODE_2 = -215,
        ERROR_AA_MODE_3 = -216,
        ERROR_EXCEED_TICO = -217,
        ERROR_EXCEED_TICO_WINTER = -218,
        ERROR_EXCEED_TICO_SUMMER = -219,
        ERROR_EXCEED_TICO_WINTER_SUMMER = -220,
        ERROR_RATIO_90_110 = -221,
        ERROR_OVER_MAX_LIMIT_ABILITY_INDOOR = -222,
        ERROR_OVER_MAX_LIMIT_ABILITY_INDOOR_MIXING = -223,
        ERROR_OVER_MAX_LIMIT_DEMAND_INDOOR = -224,
        ERROR_UNDER_MIN_LIMIT_DEMAND_INDOOR = -225,
        ERROR_UNDER_MIN_OVER_MAX_LIMIT_DEMAND_INDOOR = -226,
        ERROR_UNDER_MIN_OVER_MAX_LIMIT_REC_WR = -227,
        ERROR_90PERCENT_CAPACACITY_SHORTED = -228,
        ERROR_FREQ = -229,
        ERROR_FIND_MIXED_OUTDOOR = -230,
        ERROR_FIND_MIXED_INDOOR = -231,
        ERROR_ROUND_CAP_SUM = -232,
        ERROR_NOT_REGISTERED = -233,
        ERROR_FRESH_AIR_NOT_ALL_FF = -234,
        ERROR_FRESH_AIR_NOT_ALL_LP = -235,

        // Piping length and height errors
        ERROR_LINE_LENGTH = -301,
        ERROR_1ST_ELEVATION = -302,
        ERROR_1ST_WO_ELEVATION = -303,
        ERROR_2ND_ELEVATION = -304,
        ERROR_2ND_WO_ELEVATION = -305,
        ERROR_TOTAL_3RD_WO_ELEVATION = -306,
        ERROR_TOTAL_WO_ELEVATION = -307,
        ERROR_PIPE_DIAMETER_SIZE_S1 = -308,
        ERROR_PIPE_DIAMETER_SIZE_L = -309,
        ERROR_OVER_RATED_PRESSURE_WARNING = -310,
        #endregion
    }

}
