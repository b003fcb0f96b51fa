/*
 * Names the kind of scanned original, with explicit values 0 to 3.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum DorrelorScanOriginalType
{
    Unknown = 0,
    Line = 1,
    LinePhoto = 2,
    Photo = 3
}
