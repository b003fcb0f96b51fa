/*
 * The members have no explicit values, so they are numbered from 0 in declaration order:
 * LightNormalization is 0 and CisLedBlue is 32. Inserting or reordering a member shifts the value
 * of every member after it, which matters wherever that number is stored or sent.
 */
namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Maintenance and test modes a scanner can be put into.
    /// </summary>
    public enum LantavoOperationMode
    {
        LightNormalization,
        AutomaticStitchingAdjustment,
        ShadingCorrection,
        WhiteLevelCorrection,
        LedReadyGreen,
        LedReadyRed,
        LedBoardGreen,
        LedBoardRed,
        LedUpperDocumentEntrance,
        LedLowerDocumentEntrance,
        MotorMain,
        MotorDocumentPressureUnitLeft,
        MotorDocumentPressureUnitRight,
        MotorPlaten,
        CcdIllumination,
        LedOrange,
        LedGreen,
        LedRed,
        MotorMono200Dpi,
        MotorMono300Dpi,
        MotorMono400Dpi,
        MotorMono600DpiColor200Dpi,
        MotorMono800Dpi,
        MotorColor300Dpi,
        MotorColor400Dpi,
        MotorColor600Dpi,
        MotorColor800Dpi,
        MotorColor1200Dpi,
        MotorReverse,
        CisLed,
        CisLedRed,
        CisLedGreen,
        CisLedBlue
    }
}
