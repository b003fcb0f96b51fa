/*
 * Names the page orientation, including automatic even and odd choices; Unknown is 0 and Undefined
 * is 5.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum Orientation
{
    Unknown,
    Portrait,
    Landscape,
    AutomaticEven,
    AutomaticOdd,
    Undefined
}
