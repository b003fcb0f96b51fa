namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Error flags of a cartridge.
    /// </summary>
    [Flags]
    public enum LantavoCartridgeErrors
    {
        None = 0,
        Empty = 1 << 0,
        Full = 1 << 1,
        HardwareFailure = 1 << 2,
        Missing = 1 << 3,
    }
}
