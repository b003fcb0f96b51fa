/*
 * Chooses which edge is scaled to the maximum width, or keeps the orientation.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum MaximumScaleMode
{
    Unknown,
    LongEdgeToMaximumWidth,
    ShortEdgeToMaximumWidth,
    KeepOrientation
}
