namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Online state flags of the folder.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiFolderOnline
    {
        None = 0,
        Normal = 1 << 0,
        Busy = 1 << 1,
        Initializing = 1 << 2,
        ManualMode = 1 << 3,
        WaitingForUser = 1 << 4,
        ServiceMode = 1 << 5,
        Offline = 1 << 6,
    }
}
