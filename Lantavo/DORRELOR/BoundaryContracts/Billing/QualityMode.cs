/*
 * Quality modes a UsedPrintMode records; zero means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum QualityMode
    {
        Unknown = 0,
        Draft = 1,
        Tech = 2,
        Normal = 3,
        Quality = 4,
        Custom = 5
    }
}
