/*
 * Chooses default, full-bleed or extended margins, with explicit values 0 to 2.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum MarginType
{
    Default = 0,
    Fullbleed = 1,
    Extended = 2,
}
