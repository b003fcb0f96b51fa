/*
 * Chooses between preferring an available media size and using the best fitting one.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum HostPrinterMediaSizeMode
{
    PreferAvailableMediaSize,
    BestFittingMediaSize
}
