/*
 * Flags for feeder warnings; the bits combine, and 0 means none is set.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum FeederWarnings
{
    Unknown = 1 << 0,
    InfoMissing = 1 << 1,
    NearlyEmpty = 1 << 2,
    Inconsistent = 1 << 3
}
