namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Error flags of a feeder.
    /// </summary>
    [Flags]
    public enum LantavoFeederErrors
    {
        None = 0,
        CoverOpen = 1 << 0,
        DoesNotMatchSize = 1 << 1,
        Empty = 1 << 2,
        PaperJam = 1 << 3,
    }
}
