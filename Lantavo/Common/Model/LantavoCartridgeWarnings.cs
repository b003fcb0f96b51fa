namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Warning flags of a cartridge.
    /// </summary>
    [Flags]
    public enum LantavoCartridgeWarnings
    {
        None = 0,
        NearEmpty = 1 << 0,
        NearFull = 1 << 1,
        UniqueIdentifierChanged = 1 << 2,
    }
}
