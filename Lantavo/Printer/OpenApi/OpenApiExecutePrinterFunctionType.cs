/*
 * Unsigned 32-bit printer-function codes. AutoFocusAdjustment shares its low word 0x00F1 with
 * Alignment, and ClearStopAfterShortPaper has the same number as the StopAfterShortPaper setting
 * code.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiExecutePrinterFunctionType : uint
    {
        PowerSaving = 0x00000013,
        PrinterCleaning = 0x000000F0,
        Alignment = 0x000000F1,
        TonerSetup = 0x000000F2,
        TonerSupply = 0x000000F6,
        TonerRecovery = 0x000000F7,
        ClearStackerFull = 0x000000F8,
        ClearWasteBottleFull = 0x000000F9,
        AutoFocusAdjustment = 0x000100F1,
        ClearStopAfterShortPaper = 0x00020002
    }
}
