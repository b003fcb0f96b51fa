/*
 * Page input sources with explicit, non-consecutive values; no member is zero, so the default
 * value matches no name.
 */
namespace DORRELOR.BoundaryContracts.External
{
    public enum PageInputType
    {
        Roll = 6,
        ByPass = 5,
        Cassette = 3,
        CutSheet = 4
    };
}
