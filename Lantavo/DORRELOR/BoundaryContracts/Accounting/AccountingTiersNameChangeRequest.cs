/*
 * Asks to give the tier with this Id a new DisplayName.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTiersNameChangeRequest
    {
        public int Id { get; set; }
        public string DisplayName { get; set; } = string.Empty;
    }
}
