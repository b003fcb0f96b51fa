/*
 * Describes an accounting tag by identifier, optional display name and localization key, and a
 * restriction that reads as Unknown until set.
 */
using System;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTag
    {
        public string Identifier { get; set; } = String.Empty;

        public string? DisplayName { get; set; }

        public string? LocalizationKey { get; set; }

        public AccountingFieldRestriction Restriction { get; set; }
    }
}
