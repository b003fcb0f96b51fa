/*
 * Says whether pages are delivered face up or face down; Unknown is zero.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum PageDeliveryOrientation
{
    Unknown,
    FaceUp,
    FaceDown
}
