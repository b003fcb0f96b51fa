/*
 * Sets how often notifications are sent: Unknown is 0, Monthly is 1, and Daily is 4.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum NotificationInterval
{
    Unknown,
    Monthly,
    Weekly,
    Biweekly,
    Daily,
}
