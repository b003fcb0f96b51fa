namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Activity flags of a finishing device (folder, stacker).
    /// </summary>
    [Flags]
    public enum LantavoFinishingDeviceActivity
    {
        None = 0,
        Busy = 1 << 0,
        Initializing = 1 << 1,
        WaitingForUserInteraction = 1 << 2,
    }
}
