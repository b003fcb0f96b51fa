/*
 * Graphics modes a UsedPrintMode records; zero means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum GraphicsMode
    {
        Unknown = 0,
        LineArt = 1,
        Graphics = 2,
        Photo = 3,
        Custom = 4
    }
}
