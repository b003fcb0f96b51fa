/*
 * Requests new coverage boundaries for one tier group, picked by the color flag and, in non-color
 * modes, by the monochrome colorant.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTiersBoundaryChangeRequest
    {
        public bool IsColor { get; set; }

        /// <summary>Applies only for non-color modes</summary>
        public ColorantColor MonochromeColorant { get; set; }

        /// <summary>
        /// Get-only and created empty, so callers add boundary values in place.
        /// </summary>
        public ICollection<double> Boundaries { get; } = new Collection<double>();
    }
}
