/*
 * Bit flags for printer error conditions; each member after None holds one bit, from 0 to 12, so
 * one value can report several errors at once.
 */
namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Error flags of a printer.
    /// </summary>
    [Flags]
    public enum LantavoPrinterErrors
    {
        None = 0,
        ColorantOutError = 1 << 0,
        CoverOpen = 1 << 1,
        DeviceError = 1 << 2,
        ExitTrayNotReady = 1 << 3,
        FinishingDeviceError = 1 << 4,
        FinishingDeviceFull = 1 << 5,
        Jam = 1 << 6,
        ManualFeederError = 1 << 7,
        NoColorantCartridge = 1 << 8,
        PaperExitTrayFull = 1 << 9,
        WasteTonerFull = 1 << 10,
        WasteTonerOut = 1 << 11,
        WebCleanerCartridgeOut = 1 << 12,
    }
}
