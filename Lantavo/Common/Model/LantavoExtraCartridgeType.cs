namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Kind of a cartridge that holds no colorant.
    /// </summary>
    public enum LantavoExtraCartridgeType
    {
        WebCleanerCartridge,
    }
}
