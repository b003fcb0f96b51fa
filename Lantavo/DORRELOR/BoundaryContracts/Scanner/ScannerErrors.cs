/*
 * Flags for scanner errors; each of the four faults owns one bit.
 */
namespace DORRELOR.BoundaryContracts.Scanner;

[Flags]
public enum ScannerErrors
{
    Hardware = 1 << 0,
    NotAccessible = 1 << 1,
    DocumentJam = 1 << 2,
    DocumentCoverOpen = 1 << 3
}
