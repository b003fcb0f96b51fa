/*
 * Flags for what a finishing device is doing; several activity bits may be set together.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum FinishingDeviceActivities
{
    Unknown = 1 << 0,
    Idle = 1 << 1,
    Folding = 1 << 2,
    Cutting = 1 << 3,
    Initializing = 1 << 4,
    Busy = 1 << 5,
    Manual = 1 << 6
}
