/*
 * Flags for scanner activity, so states such as Ready and ButtonScanRequestPressed can be set
 * together.
 */
namespace DORRELOR.BoundaryContracts.Scanner;

[Flags]
public enum ScannerActivities
{
    ButtonScanRequestPressed = 1 << 0,
    Ready = 1 << 1,
    HardwareBusy = 1 << 2,
    InSleepMode = 1 << 3,
    Initializing = 1 << 4
}
