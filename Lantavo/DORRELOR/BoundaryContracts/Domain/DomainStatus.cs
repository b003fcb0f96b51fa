/*
 * Reports a domain name, its connection state, and a nullable flag for whether it is in the
 * domain.
 */
namespace DORRELOR.BoundaryContracts.Domain
{
    public class DomainStatus
    {
        public string Domain { get; set; }=string.Empty;

        public DomainConnectionState ConnectionState { get; set; }

        public bool? IsInDomain { get; set; }
    }
}
