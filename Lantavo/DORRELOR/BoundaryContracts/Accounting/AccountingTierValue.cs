/*
 * Records the area counted for the tier with this TierId between a start and an end date.
 */
using System;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTierValue
    {
        public int TierId { get; set; }

        public double Area { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
