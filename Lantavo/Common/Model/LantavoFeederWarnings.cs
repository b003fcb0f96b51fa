namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Warning flags of a feeder.
    /// </summary>
    [Flags]
    public enum LantavoFeederWarnings
    {
        None = 0,
        IncorrectCalibration = 1 << 0,
        NotChecked = 1 << 1,
        PaperNearEmpty = 1 << 2,
        UnknownMedia = 1 << 3,
    }
}
