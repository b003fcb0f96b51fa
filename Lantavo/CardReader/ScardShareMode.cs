namespace De.Lantavo.CardReader
{
    /// <summary>
    /// Gives some tpes of access for the card (depending in chipcard it has different share modes)
    /// </summary>
    /// <remarks>
    /// SCARD_SHARE_EXCLUSIVE      0x0001  /* Exclusive mode only */
    /// SCARD_SHARE_SHARED         0x0002  /* Shared mode only */
    /// SCARD_SHARE_DIRECT         0x0003  /* Raw mode only */
    /// </remarks>
    public enum ScardShareMode
    {
        Exclusive = 0x0001,

        Shared = 0x0002,

        Direct = 0x0003
    }
}
