/*
 * Bit flags for printer warnings, one bit each from 0 to 6, so several warnings can be combined in
 * one value.
 */
namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Warning flags of a printer.
    /// </summary>
    [Flags]
    public enum LantavoPrinterWarnings
    {
        None = 0,
        BufferedMediaLoaded = 1 << 0,
        BusSpeedLow = 1 << 1,
        ColorantOutWarning = 1 << 2,
        NotSupport = 1 << 3,
        PaperNearEmpty = 1 << 4,
        PrintSuspended = 1 << 5,
        WebCleanerCartridgeWasteBoxNearFull = 1 << 6,
    }
}
