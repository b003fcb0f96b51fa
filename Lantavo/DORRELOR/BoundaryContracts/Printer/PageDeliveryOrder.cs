/*
 * Says whether delivered pages stack with the first or the last page on top.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum PageDeliveryOrder
{
    Unknown,
    FirstPageOnTop,
    LastPageOnTop
}
