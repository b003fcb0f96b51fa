namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Full flags of the folder.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiFolderFull
    {
        None = 0,
        CatchTray1 = 1 << 0,
        CatchTray2 = 1 << 1,
        CatchTray3 = 1 << 2,
        Bin = 1 << 3,
        Stacker = 1 << 4,
    }
}
