/*
 * Flags marking special functions, twelve bits from 1 << 0 to 1 << 11, so several, such as the
 * high-humidity and low-temperature modes, can be set at once.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum OpenApiSpecialFunctions
{
    TransferSubserveLamp = 1 << 0,
    OperationOfHighSpeed = 1 << 1,
    HighCoveragePrint = 1 << 2,
    HighQualityPrint = 1 << 3,
    HighHumidityMode = 1 << 4,
    LowTemperatureMode = 1 << 5,
    RollAdjustment = 1 << 6,
    ImageExpansion = 1 << 7,
    LongPrintMargin = 1 << 8,
    ChangeStackerConnection = 1 << 9,
    AdjustPrintHeadJoint = 1 << 10,
    SmartSpeedPrinting = 1 << 11
}
