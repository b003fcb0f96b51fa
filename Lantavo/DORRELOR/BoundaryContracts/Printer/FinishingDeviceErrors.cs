/*
 * Flags for finishing device errors, bits 0 to 12, so several faults can be reported together; no
 * member has value 0, so 0 means no error.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum FinishingDeviceErrors
{
    Unknown = 1 << 0,
    PaperJam = 1 << 1,
    PaperFull = 1 << 2,
    DoorOpen = 1 << 3,
    CommunicationError = 1 << 4,
    DeviceOffline = 1 << 5,
    MaterialMissing = 1 << 6,
    FanFoldError = 1 << 7,
    CrossFoldError = 1 << 8,
    TabApplicatorError = 1 << 9,
    RotateUnitError = 1 << 10,
    StackerUnitError = 1 << 11,
    RfSwitchError = 1 << 12
}
