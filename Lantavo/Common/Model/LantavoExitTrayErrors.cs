namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Error flags of an exit tray.
    /// </summary>
    [Flags]
    public enum LantavoExitTrayErrors
    {
        None = 0,
        FoldAndStapleExitTrayNotReady = 1 << 0,
        Full = 1 << 1,
        PaperJam = 1 << 2,
    }
}
