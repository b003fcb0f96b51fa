/*
 * Chooses the scaling rule, from height or width through factor and edge to maximum.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum ScaleBy
{
    Unknown,
    ScaleByHeight,
    ScaleByWidth,
    ScaleToPage,
    ScaleByFactor,
    ScaleByShortEdge,
    ScaleByLongEdge,
    ScaleToMaximum
}
