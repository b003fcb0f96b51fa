/*
 * Chooses what happens when an image exceeds the maximum length: hold, cancel, crop, or ignore the
 * limit.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum MaximumImageLengthBehavior
{
    Unknown,
    HoldPrint,
    CancelPrint,
    PrintCropped,
    IgnoreMaximumSize
}
