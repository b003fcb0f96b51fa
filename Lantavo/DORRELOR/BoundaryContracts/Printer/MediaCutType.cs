/*
 * Tells roll paper from cut paper, with Unknown as the zero value.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum MediaCutType
{
    Unknown,
    RollPaper,
    CutPaper
}
