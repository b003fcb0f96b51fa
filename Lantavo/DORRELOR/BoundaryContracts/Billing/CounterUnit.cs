/*
 * Units for counter values; zero is Unknown, so an unset CounterEntry unit reads Unknown.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum CounterUnit
    {
        Unknown = 0,
        Feet = 1,
        Meter = 2,
        SquareFeet = 3,
        SquareMeter = 4,
        SizeCount = 5,
        TitheMeter = 6,
        TitheSquareMeter = 7
    }
}
