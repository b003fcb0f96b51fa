/*
 * Flags for exit tray positions, so one value can hold several locations.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum ExitTrayLocations
{
    Default = 1 << 0,
    Top = 1 << 1,
    Rear = 1 << 2,
    Front = 1 << 3,
    Below = 1 << 4
}
