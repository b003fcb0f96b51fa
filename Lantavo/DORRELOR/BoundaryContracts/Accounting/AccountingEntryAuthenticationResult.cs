/*
 * Record with one flag, Successful, which stays false unless initialized otherwise.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public record AccountingEntryAuthenticationResult()
    {
        public bool Successful { get; init; }
    }
}
