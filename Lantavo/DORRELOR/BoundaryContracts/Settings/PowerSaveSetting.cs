/*
 * Holds power save configuration: which timers are active, warm and cold sleep delays, and weekday
 * power up and down times.
 */
using System;
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Settings;

public class PowerSaveSetting
{
    public bool IdleTimerActive { get; set; }
    public bool ColdSleepTimerActive { get; set; }
    public bool EventTimerActive { get; set; }
    public TimeSpan WarmSleepModeTimer { get; set; }
    public TimeSpan ColdSleepModeTimer { get; set; }

    public bool PowerSaveColdSleepIdleTimerSuspendStateEnabled { get; set; }
    public bool UseMondayForAllDaysOfWeek { get; set; }

    /// <summary>
    /// Keyed by weekday. The private setter fixes the dictionary instance, so callers edit its
    /// entries.
    /// </summary>
    public Dictionary<DayOfWeek, PowerUpDownEntry> PowerSaveUpDownEvents {
        get; private set;
    } = new Dictionary<DayOfWeek, PowerUpDownEntry>();
}
