/*
 * Record carrying one password string, which starts empty rather than null.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public record AccountingEntryAuthenticationRequest()
    {
        public string Password { get; init; } = string.Empty;
    }
}
