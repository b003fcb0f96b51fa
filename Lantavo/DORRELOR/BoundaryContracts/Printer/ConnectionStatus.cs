/*
 * Says whether a connection is always off, always on, or set by the user or the hardware.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum ConnectionStatus
{
    AlwaysOff,
    AlwaysOn,
    SetByUser,
    SetByHardware
}
