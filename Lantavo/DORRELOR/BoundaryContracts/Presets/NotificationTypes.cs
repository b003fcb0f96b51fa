/*
 * Each notification type owns one bit, from 1 << 0 to 1 << 13, so one value can select several
 * types; with no zero member, 0 selects none.
 */
namespace DORRELOR.BoundaryContracts.Presets;

[Flags]
public enum NotificationTypes
{
    MediaEmpty = 1 << 0,
    TonerEmpty = 1 << 1,
    WasteFull = 1 << 2,
    PaperJam = 1 << 3,
    GeneralError = 1 << 4,
    JobReceived = 1 << 5,
    JobDone = 1 << 6,
    JobError = 1 << 7,
    MeterReport = 1 << 8,
    MaintenanceReport = 1 << 9,
    WebNearEnd = 1 << 10,
    TonerNearlyEmpty = 1 << 11,
    WebEmpty = 1 << 12,
    HardwareError = 1 << 13,
}
