/*
 * One counter reading: a raw long value with its type and unit.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public class CounterEntry
    {
        public long Value { get; set; }

        public CounterType Type { get; set; }

        public CounterUnit Unit { get; set; }
    }
}
