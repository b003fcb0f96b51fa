/*
 * Send header passed by ref to SCardTransmit as pioSendPci.
 */
namespace De.Lantavo.CardReader
{
    struct ScardIoRequest
    {
        public uint Protocol;
        public uint PciLength;
    }
}
