/*
 * Flags for exit tray errors, one bit each, so several can be set at once.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum ExitTrayErrors
{
    Unknown = 1 << 0,
    PaperJam = 1 << 1,
    PaperFull = 1 << 2,
    NotAccessible = 1 << 3
}
