/*
 * Chooses whether placement is relative to the printer, the page, or the border.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum PlacementMode
{
    Unknown,
    PlaceOnPrinter,
    PlaceOnPage,
    PlaceByBorder
}
