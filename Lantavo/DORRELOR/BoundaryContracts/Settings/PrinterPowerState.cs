/*
 * Names the printer power state: idle, warm sleep or cold sleep; Unknown is zero.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum PrinterPowerState
{
    Unknown,
    Idle,
    WarmSleep,
    ColdSleep
}
