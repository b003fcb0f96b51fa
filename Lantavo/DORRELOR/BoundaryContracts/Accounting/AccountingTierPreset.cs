/*
 * Specializes GenericPreset for AccountingTierSetting values and adds no members of its own.
 */
using DORRELOR.BoundaryContracts.Presets;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTierPreset : GenericPreset<AccountingTierSetting>
    {
    }
}
