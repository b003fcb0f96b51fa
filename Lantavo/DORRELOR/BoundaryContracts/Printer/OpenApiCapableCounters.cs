/*
 * Flags that mark a set of counters: one total, seven lettered counters A to G, and five
 * preventive maintenance counters, each on its own bit.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum OpenApiCapableCounters
{
    Total = 1 << 0,
    CounterA = 1 << 1,
    CounterB = 1 << 2,
    CounterC = 1 << 3,
    CounterD = 1 << 4,
    CounterE = 1 << 5,
    CounterF = 1 << 6,
    CounterG = 1 << 7,
    PreventiveMaintenance1 = 1 << 8,
    PreventiveMaintenance2 = 1 << 9,
    PreventiveMaintenance3 = 1 << 10,
    PreventiveMaintenance4 = 1 << 11,
    PreventiveMaintenance5 = 1 << 12
}
