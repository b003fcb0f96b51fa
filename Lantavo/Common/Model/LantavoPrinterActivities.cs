/*
 * Bit flags for what a printer is doing; each member after None holds its own bit, so several
 * activities combine with bitwise OR in one value.
 */
namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Activity flags of a printer.
    /// </summary>
    [Flags]
    public enum LantavoPrinterActivities
    {
        /// <summary>
        /// Zero means no activity; HasFlag(None) is always true, so test for this state with
        /// equality.
        /// </summary>
        None = 0,
        WarmingUp = 1 << 0,
        Feeding = 1 << 1,
        Printing = 1 << 2,
        TestPrinting = 1 << 3,
        Sleeping = 1 << 4,
        ServiceMode = 1 << 5,
        ExecutingAutomaticCleaning = 1 << 6,
        DensityAdjustment = 1 << 7,
        TonerSetup = 1 << 8,
        BypassDeckMode = 1 << 9,
        RequestSetting = 1 << 10,
        TemperatureChanging = 1 << 11,
        AutomaticTrimming = 1 << 12,
        ColdSleepModeActivated = 1 << 13,
        StandbyModePowerConsumptionReduced = 1 << 14,
        FinisherErrorPrinterStopped = 1 << 15,
        PrintServerNotConfigured = 1 << 16,
    }
}
