namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Unit of a cartridge level.
    /// </summary>
    public enum LantavoCartridgeUnit
    {
        Unknown,
        Percent,
    }
}
