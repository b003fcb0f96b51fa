/*
 * One day's power schedule: an active flag plus power up and down times.
 */
using System;

namespace DORRELOR.BoundaryContracts.Settings;

public class PowerUpDownEntry
{
    public bool Active { get; set; }
    public TimeSpan PowerUp { get; set; }
    public TimeSpan PowerDown { get; set; }
}
