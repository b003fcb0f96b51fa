namespace De.Lantavo.CardReader
{
    /// <summary>
    /// /* "Raw" contact to the card, no protocol */
    ///#define SCARD_PROTOCOL_UNDEFINED    0x0000  /* There is no active protocol.*/
    ///#define SCARD_PROTOCOL_T0           0x0001  /* T=0 is the active  protocol.*/
    ///#define SCARD_PROTOCOL_T1           0x0002  /* T=1 is the active  protocol.*/
    ///#define SCARD_PROTOCOL_Tx           (SCARD_PROTOCOL_T0|SCARD_PROTOCOL_T1)
    ///#define SCARD_PROTOCOL_RAW          0x10000
    ///#define SCARD_PROTOCOL_DEFAULT      0x80000000
    /// </summary>
    public enum ScardProtocol : long
    {
        Undefined = 0x0000,
        T0 = 0x0001,
        T1 = 0x0002,
        Raw = 0x10000,
        /// <summary>
        /// Cast to long keeps 0x80000000 positive; the enum is long-backed so this fits.
        /// </summary>
        Default = (long)0x80000000,
        /// <summary>
        /// Combines T0 and T1 into 0x0003 so the service may choose either.
        /// </summary>
        Tx = T0 | T1        

    }
}
