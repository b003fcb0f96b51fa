/*
 * Connection states of a domain link; zero, the default, means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Domain
{
    public enum DomainConnectionState
    {
        Unknown = 0,
        Disconnected = 1,
        Connecting = 2,
        Connected = 3,
        Disconnecting = 4,
        Error = 5
    }
}
