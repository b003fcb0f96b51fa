/*
 * A timestamped snapshot of counters; the list is get-only, so callers fill it in place.
 */
using System;
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class MeterEntry
    {
        public DateTime TimeStamp { get; set; }

        public IList<CounterEntry> Counters { get; } = new List<CounterEntry>();
    }
}
