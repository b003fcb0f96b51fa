/*
 * Names the feeder kind with explicit values 0 to 5, Unknown being 0.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum FeederType
{
    Unknown = 0,
    Transition = 1,
    Any = 2,
    Roll = 3,
    Manual = 4,
    Cassette = 5
}
