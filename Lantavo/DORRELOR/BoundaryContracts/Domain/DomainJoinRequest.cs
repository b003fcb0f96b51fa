/*
 * Server name, user name and password for joining a domain; all three start as empty strings.
 */
namespace DORRELOR.BoundaryContracts.Domain
{
    public class DomainJoinRequest
    {
        public string ServerName { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;
    }
}
