/*
 * Gives the unit of a counter value: a length, an area, or a plain count.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum CounterUnit
{
    Meter = 0,
    SquareMeter = 1,
    Feet = 2,
    SquareFeet = 3,
    Count = 4
}
