/*
 * Five print density steps from Low (0) to Dark (4), lightest first.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum OpenApiPrintDensity
{
    Low,
    MediumLight,
    Medium,
    MediumDark,
    Dark
}
