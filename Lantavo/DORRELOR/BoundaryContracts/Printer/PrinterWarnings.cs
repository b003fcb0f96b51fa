/*
 * Flags for printer warnings, sixteen bits from 1 << 0 to 1 << 15; the int base leaves room up to
 * bit 30, since 1 << 31 would be negative.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum PrinterWarnings
{
    Unknown = 1 << 0,
    InfoMissing = 1 << 1,
    PaperNearlyEmpty = 1 << 2,
    ColorNearlyEmpty = 1 << 3,
    WasteNearlyFull = 1 << 4,
    PaperLow = 1 << 5,
    ColorLow = 1 << 6,
    MaintenanceNeededSoon = 1 << 7,
    WrongMediumType = 1 << 8,
    Miscellaneous = 1 << 9,
    PrintHead = 1 << 10,
    FinishingDevice = 1 << 11,
    WebCleanerNearlyEmpty = 1 << 12,
    Unexpected = 1 << 13,
    LowBusSpeed = 1 << 14,
    PrintIsSuspended = 1 << 15
}
