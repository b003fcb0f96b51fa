/*
 * Flags for cartridge errors, one bit each, so several can be reported together.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum CartridgeErrors
{
    Unknown = 1 << 0,
    Failure = 1 << 1,
    Missing = 1 << 2,
    Incorrect = 1 << 3,
    Full = 1 << 4,
    Empty = 1 << 5
}
