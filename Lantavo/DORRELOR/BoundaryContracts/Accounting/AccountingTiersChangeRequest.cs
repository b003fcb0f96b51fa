/*
 * Bundles boundary changes and name changes into one request; both collections are get-only and
 * start empty, so callers fill them in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTiersChangeRequest
    {
        public ICollection<AccountingTiersBoundaryChangeRequest> BoundaryChanges { get; } = new Collection<AccountingTiersBoundaryChangeRequest>();

        public ICollection<AccountingTiersNameChangeRequest> NameChanges { get; } = new Collection<AccountingTiersNameChangeRequest>();
    }
}
