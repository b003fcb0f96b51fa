/*
 * Restrictions an accounting field can carry; Unknown is zero, the default.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public enum AccountingFieldRestriction
    {
        Unknown = 0,
        None = 1,
        Required = 2,
        DropDown = 3,
        NeedsPassword = 4
    }
}
