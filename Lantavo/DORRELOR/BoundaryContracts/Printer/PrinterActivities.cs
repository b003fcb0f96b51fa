/*
 * Flags for printer activities that can happen at the same time; the underlying type is long
 * because the 34 bits, 0 to 33, do not fit in an int.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum PrinterActivities : long
{
    Unknown = 1 << 0,

    Receiving = 1 << 1,
    Queueing = 1 << 2,
    WarmingUp = 1 << 3,
    Initializing = 1 << 4,
    Cleaning = 1 << 5,
    HeadCleaning = 1 << 6,
    NozzleCheck = 1 << 7,
    Printing = 1 << 8,
    Drying = 1 << 9,
    Cutting = 1 << 10,
    Finalizing = 1 << 11,
    Finishing = 1 << 12,
    Folding = 1 << 13,
    Measuring = 1 << 14,
    Paused = 1 << 15,
    WaitingOperator = 1 << 16,
    Canceling = 1 << 17,
    Loading = 1 << 18,
    Sleeping = 1 << 19,
    Parsing = 1 << 20,
    AccessingPens = 1 << 21,
    AligningPens = 1 << 22,
    CheckingPens = 1 << 23,
    NestingPlots = 1 << 24,
    ReplacingPrintKit = 1 << 25,
    UnloadingMedia = 1 << 26,
    Testing = 1 << 27,
    WaitingForMedia = 1 << 28,
    ColdSleeping = 1 << 29,
    ServiceMode = 1 << 30,

    /// <summary>
    /// From bit 31 on the shifts use 1L, because on an int 1 &lt;&lt; 31 is negative and 1 &lt;&lt;
    /// 32 wraps to 1, which would collide with Unknown.
    /// </summary>
    TemperatureChanging = 1L << 31,
    BypassMode = 1L << 32,
    AutoTrimming = 1L << 33
}
