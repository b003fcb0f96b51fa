/*
 * Picks an automatic rotation mode, including clockwise and counterclockwise paper-saving turns.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum AutoRotation
{
    Unknown,
    OversizeOnly,
    FastPrint,
    PaperSaveClockWise,
    PaperSaveCounterClockWise,
}
