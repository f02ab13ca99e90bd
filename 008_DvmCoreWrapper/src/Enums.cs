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
    /// Each quantity takes its own block of ten codes; static pressure spans two blocks, the 80s
    /// and the 90s.
    /// </summary>
    public enum DvmUnitConst : int
    {
        // Length or PIPING LENGTH
        kMM = 0, kINCH = 1,

        // Area
        kSM = 10, kPY = 11, kSFEET = 12, 

        // Length or Height
        kCM = 20, kCFEET =21,

        // Temperature
        kCELSIUS = 30, kFAHRENHEIT = 31, kKelvin =32,

        // Gravity or weight
        kKG = 40, kLBS = 41,

        // Capacity or Power
        kKW = 50, kKCPH = 51, kBTUPH = 52, kUSRT = 53,

        // Air flow rate
        kCMM = 60, kCMH = 61, kCFM = 62, kLPS = 63,
        
        // Pressure
        kMMAQ = 70, kPA = 71, kWG = 72, kFTWG = 73,

        // Static Pressure
        kP_M = 80, kP_FEET = 81, kP_MM = 90, kP_INCH = 91,

        // Water flow rate
        kLPM = 100, kGPM = 101,

        // Volume
        kLITER = 110, kGAL = 111,

        // Power for water
        kWPW = 120, kBTUPWH = 121, kKWPTONS = 122

    }

    /// <summary>
    /// all cap rev errors will be minus numbers
    /// and all cap rev decays will start from -200
    /// and all cop values will start from -400
    /// </summary>
    public enum DvmCapRevErr : int
    {
        #region cap revise result errors
        // No modification on estimated capacity
        kCrNone = 1,

        // Capacity revise error. std data, etc
        kCrInvaildDB = -100,
        /// <summary>
        /// Apart from kCrNone, which is 1, every member is negative, so a result below zero always
        /// means an error.
        /// </summary>
        kCrInvalidHead = -101,

        // Piping length revise error
        kCrOverOutTempOD = -302, 
        kCrOverInTempOD = -303, 
        kCrOverLongPipe = -304, 
        kCrOverHighHead = -305, 
        kCrOverOutTempID = -306, 
        kCrOverInTempID = -307, 
        kCrOverInLetTempOD = -308,
        kCrOverLpmOD = -309,
        kCrOverOutTempHE = -310,
        kCrOverInLetTempHE = -311,
        kCrOverOutTempHT = -312,
        kCrOverInLetTempHT = -313,
        kCrOverFlowRate = -314,
        kCrOverAirFlowRateDOAS = -315,
        kCrOverOutTempDOAS = -316,
        kCrOverRelHumidityDOAS = -317,
        /// <summary>
        /// The -3xx codes run from -301 to -317 with no gaps. -301 is declared last, so declaration
        /// order does not follow value order.
        /// </summary>
        kCrOverCbRate = -301,

        /// <summary>
        /// The -2xx codes run from -201 to -207, with -202 declared at the end.
        /// </summary>
        kCrGetOutdoor = -201,
        kCrGetIndoor = -203,
        kCrGetHydroHE = -204,
        kCrGetHydroHT = -205,
        kCrGetFlowRate = -206,
        kCrGetAltitudeRev = -207,
        kCrGetLongPipe = -202,

        // Table for Droping up errors
        kCrOverCoolingLWT = -411,
        kCrOverHeatingLWT = -412,
        kCrOverOutTempCooling = -413,
        kCrOverOutTempHeating = -414,
        kCrGetChillerCooling = -415,
        kCrGetChillerHeating = -416,
        kCrOverCFlowrate = -418,
        kCrOverHFlowrate = -419,
        kCrOverAltitude = -420,
        kCrOverDefrost = -421,
        kCrOverCoolingDeltaT = -422,
        kCrOverHeatingDeltaT = -423,
        kCrOverAntifreeze = -424,
        kCrOverMinTemp = -425,
        kCrZeroCpctHeating = -429,
        kCrZeroCpctCooling = -428,
        kCrNoModels = -410,
        kCrAirflow = -426,
        kCrAfRatio = -427,
        /// <summary>
        /// kCrAntiFreeze (-417) and kCrOverAntifreeze (-424) are separate codes despite their
        /// similar names.
        /// </summary>
        kCrAntiFreeze = -417,
        kCrOverAltitudeRev = -430, 

        // Table for interpolation error
        kCrInterpolateOut = -401, 
        kCrInterpolateLP = -402,
        kCrInterpolateIn = -403,
        kCrInterpolateHE = -404,
        kCrInterpolateHT = -405,
        #endregion
    }

}
