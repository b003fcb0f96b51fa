/*
 * Flags for cartridge warnings; bits combine, and 0 means no warning is set.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum CartridgeWarnings
{
    Unknown = 1 << 0,
    InfoMissing = 1 << 1,
    NearlyFull = 1 << 2,
    NearlyEmpty = 1 << 3,
    Low = 1 << 4
}
