/*
 * Flags for feeder errors; each of the seven errors owns one bit.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum FeederErrors
{
    Unknown = 1 << 0,
    Failure = 1 << 1,
    Missing = 1 << 2,
    Incorrect = 1 << 3,
    Open = 1 << 4,
    Empty = 1 << 5,
    Jam = 1 << 6
}
