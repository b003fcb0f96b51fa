namespace De.Lantavo.CardReader
{
     /// <summary>
    /// ReaderState for the connection
    /// </summary>
    /// <remarks>
    /// SCARD_STATE_UNAWARE        0x0000  /* App wants status */
    /// SCARD_STATE_IGNORE         0x0001  /* Ignore reader */
    /// SCARD_STATE_CHANGED        0x0002  /* State has changed */
    /// SCARD_STATE_UNKNOWN        0x0004  /* Reader unknown */
    /// SCARD_STATE_UNAVAILABLE    0x0008  /* Status unavailable */
    /// SCARD_STATE_EMPTY          0x0010  /* Card removed */
    /// SCARD_STATE_PRESENT        0x0020  /* Card inserted */
    /// SCARD_STATE_ATRMATCH       0x0040  /* ATR matches card */
    /// SCARD_STATE_EXCLUSIVE      0x0080  /* Exclusive Mode */
    /// SCARD_STATE_INUSE          0x0100  /* Shared Mode */
    /// SCARD_STATE_MUTE           0x0200  /* Unresponsive card */
    /// SCARD_STATE_UNPOWERED      0x0400  /* Unpowered card*/
    /// </remarks>
    public enum ScardState : int
    {

        /// <summary>
        /// Zero makes the service report the current state straight away without waiting.
        /// </summary>
        Unaware = 0x0000,  /* App wants status */
        Ignore = 0x0001,  /* Ignore reader */
        Changed = 0x0002,  /* State has changed */
        Unknown = 0x0004,  /* Reader unknown */
        Unavailable = 0x0008,  /* Status unavailable */
        Empty = 0x0010,  /* Card removed */
        /// <summary>
        /// Present and Empty are mutually exclusive, but Present is often combined with InUse or
        /// Exclusive, e.g. 0x0020 | 0x0100 = 0x0120.
        /// </summary>
        Present = 0x0020,  /* Card inserted */
        AtrMatch = 0x0040,  /* ATR matches card */
        Exclusive = 0x0080,  /* Exclusive Mode */
        InUse = 0x0100,  /* Shared Mode */
        Mute = 0x0200,  /* Unresponsive card */
        Unpowered = 0x0400,  /* Unpowered card*/
    }
}
