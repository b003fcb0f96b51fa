/*
 * Tier color modes; Monochrome is zero and therefore the default.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public enum TierColorMode
    {
        Monochrome = 0,
        Color = 1,
        Cyan = 2,
    }
}
