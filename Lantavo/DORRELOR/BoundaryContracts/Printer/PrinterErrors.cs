/*
 * Flags for printer errors, eighteen bits from 1 << 0 to 1 << 17, so several errors can be
 * reported together; no member has value 0, so 0 means no error bit is set.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum PrinterErrors
{
    Unknown = 1 << 0,
    PaperEmpty = 1 << 1,
    ColorEmpty = 1 << 2,
    WasteFull = 1 << 3,
    OutputFull = 1 << 4,
    PaperJam = 1 << 5,
    MaintenanceRequired = 1 << 6,
    DoorOpen = 1 << 7,
    FolderNotAccessible = 1 << 8,
    StackerNotAccessible = 1 << 9,
    Miscellaneous = 1 << 10,
    PrinterIsOffline = 1 << 11,
    FinishingDevice = 1 << 12,
    CounterMismatch = 1 << 13,
    ColorantCartridgeMissing = 1 << 14,
    WasteCartridgeMissing = 1 << 15,
    WebCleanerEmpty = 1 << 16,
    BypassDeckError = 1 << 17
}
