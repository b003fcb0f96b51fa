namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Special functions and settings an Open API printer offers; the second name of a value is the one the bidi module uses.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiSpecialFunction
    {
        None = 0,
        LongPrintMargin = 1 << 0,
        HighCoveragePrintMode = 1 << 1,
        HighQualityPrintMode = 1 << 2,
        HighSpeedMode = 1 << 3,
        TransferSupport = 1 << 4,
        FullImagePrint = 1 << 5,
        Stacker = 1 << 6,
        HightemperatureHighHumidity = 1 << 7,
        LowTemperature = 1 << 8,
        HorizontalPrintPosition = 1 << 9,
        AdjustHeadJoint = 1 << 10,
        SmartSpeedMode = 1 << 11,
        HighCoveragePrint = HighCoveragePrintMode,
        HighQualityPrint = HighQualityPrintMode,
        HighSpeedOperation = HighSpeedMode,
        PrintImageAreaExpansion = FullImagePrint,
        HighTemperature = HightemperatureHighHumidity,
        HorizontalStartPositionAdjustment = HorizontalPrintPosition,
        HeadJointAdjustment = AdjustHeadJoint,
    }
}
