/*
 * Chooses the roll anchor position: left, center, right or automatic; Unknown is zero.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum AnchorRoll
{
    Unknown,
    Left,
    Center,
    Right,
    Automatic
}
