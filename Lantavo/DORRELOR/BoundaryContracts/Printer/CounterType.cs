/*
 * Names a usage counter: total, black, color or cyan monochrome, with values 0 to 3.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum CounterType
{
    Total = 0,
    Black = 1,
    Color = 2,
    CyanMonochrome = 3
}
