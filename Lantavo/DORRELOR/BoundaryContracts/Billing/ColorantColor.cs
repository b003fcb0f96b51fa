/*
 * Colorants that key PrintArea coverages; zero means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum ColorantColor
    {
        Unknown = 0,
        Black = 1,
        Cyan = 2,
        Magenta = 3,
        Yellow = 4
    }
}
