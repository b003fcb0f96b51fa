/*
 * Declares the P/Invoke entry points into the Windows smart card library WinSCard, and the numeric
 * result codes those calls return. WinSCard expects a context from SCardEstablishContext first.
 * Readers are listed and watched through that context, and SCardConnect turns it into a card
 * handle. Transmit, status and attribute calls run on the card handle until SCardDisconnect, and
 * SCardReleaseContext closes the context. Each import returns an int status that is compared
 * against the uint constants below.
 */
using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.CardReader
{
    internal static class NativeMethods
    {
        #region dll imports

        /// <summary>
        /// cbSendLength is the number of leading bytes of pbSendBuffer to send. pcbRecvLength goes
        /// both ways: on entry it must hold the capacity of pbRecvBuffer, and on return it holds
        /// the byte count received, so only that many leading bytes of the buffer are valid.
        /// </summary>
        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardTransmit( IntPtr hCard,ref ScardIoRequest pioSendPci,
        byte[] pbSendBuffer,
        int cbSendLength,
        IntPtr pioRecvPci,
        byte[] pbRecvBuffer,
        ref int pcbRecvLength);

        /// <summary>
        /// dwScope takes a ScardScope value cast to uint. The context written to phContext is what
        /// the list, status-change, connect and release calls take as hContext.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardReleaseContext(IntPtr hContext);

        /// <summary>
        /// dwShareMode and dwPrefProtocol take ScardShareMode and ScardProtocol values.
        /// pdwActiveProtocol reports the protocol actually chosen, and the Protocol field of the
        /// ScardIoRequest passed to SCardTransmit has to carry that value.
        /// </summary>
        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardConnect(
            IntPtr hContext,
            string szReaderName,
            UInt32 dwShareMode,
            UInt32 dwPrefProtocol,
            out IntPtr phCard,
            out UInt32 pdwActiveProtocol);

        /// <summary>
        /// [In, Out] makes the marshaller copy the array back, so after the call each element's
        /// EventState describes its reader. cReaders must equal the number of array elements, and
        /// dwTimeout is in milliseconds.
        /// </summary>
        [DllImport("WinScard.DLL", CharSet = CharSet.Unicode)]
        internal static extern int SCardGetStatusChange(
            IntPtr hContext,
            UInt32 dwTimeout,
            [In, Out] ScardReaderState[] rgReaderStates,
            UInt32 cReaders);

        /// <summary>
        /// Reader names come back in one char buffer of null-separated names that ends with an
        /// extra null. pcchReaders is the buffer length in chars on entry, and the length needed or
        /// used on return.
        /// </summary>
        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardListReaders(
              IntPtr hContext,
              string mszGroups,
              [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] char[] mszReaders,
              ref int pcchReaders);


        /// <summary>
        /// dwDisposition takes a ScardDisconnect value and decides what happens to the card when
        /// the handle closes.
        /// </summary>
        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardDisconnect(
            IntPtr hCard,
            uint dwDisposition);


        /// <summary>
        /// ATRLen works like pcchReaderLen: it holds the capacity of ATR on entry and the bytes
        /// written on return. State and Protocol receive the card state and the active protocol.
        /// </summary>
        [DllImport("WinScard.dll", CharSet = CharSet.Unicode)]
        internal static extern int SCardStatus(
            IntPtr hCard,
            String szReaderName,
            ref int pcchReaderLen,
            ref int State,
            ref int Protocol,
            Byte[] ATR,
            ref int ATRLen);


        public enum AuthenticationKeyType
        {
            Key_A = 0x60,
            Key_B = 0x61,
        }

        /// <summary>
        /// Unlike the other imports, this one sets SetLastError, so Marshal.GetLastWin32Error can
        /// be read after it. dwAttrId takes a SCARD_ATTR value, and resultLength is the buffer
        /// capacity on entry and the attribute's byte length on return.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int SCardGetAttrib(IntPtr hContext, uint dwAttrId,
           [Out] byte[] resultBuffer, ref int resultLength);

        #endregion

        /// <summary>
        /// The imports return int while these constants are uint, so a result must be cast before
        /// comparing. E_NO_SMARTCARD, 0x8010000C, arrives as the int -2146435060, and only
        /// (uint)result matches it.
        /// </summary>
        public const uint S_SUCCESS = 0x00000000;
        public const uint F_INTERNAL_ERROR = 0x80100001;
        public const uint E_CANCELLED = 0x80100002;
        public const uint E_INVALID_HANDLE = 0x80100003;
        public const uint E_INVALID_PARAMETER = 0x80100004;
        public const uint E_INVALID_TARGET = 0x80100005;
        public const uint E_NO_MEMORY = 0x80100006;
        public const uint F_WAITED_TOO_LONG = 0x80100007;
        public const uint E_INSUFFICIENT_BUFFER = 0x80100008;
        public const uint E_UNKNOWN_READER = 0x80100009;
        public const uint E_TIMEOUT = 0x8010000A;
        public const uint E_SHARING_VIOLATION = 0x8010000B;
        public const uint E_NO_SMARTCARD = 0x8010000C;
        public const uint E_UNKNOWN_CARD = 0x8010000D;
        public const uint E_CANT_DISPOSE = 0x8010000E;
        public const uint E_PROTO_MISMATCH = 0x8010000F;
        public const uint E_NOT_READY = 0x80100010;
        public const uint E_INVALID_VALUE = 0x80100011;
        public const uint E_SYSTEM_CANCELLED = 0x80100012;
        public const uint F_COMM_ERROR = 0x80100013;
        public const uint F_UNKNOWN_ERROR = 0x80100014;
        public const uint E_INVALID_ATR = 0x80100015;
        public const uint E_NOT_TRANSACTED = 0x80100016;
        public const uint E_READER_UNAVAILABLE = 0x80100017;
        public const uint P_SHUTDOWN = 0x80100018;
        public const uint E_PCI_TOO_SMALL = 0x80100019;
        public const uint E_READER_UNSUPPORTED = 0x8010001A;
        public const uint E_DUPLICATE_READER = 0x8010001B;
        public const uint E_CARD_UNSUPPORTED = 0x8010001C;
        public const uint E_NO_SERVICE = 0x8010001D;
        public const uint E_SERVICE_STOPPED = 0x8010001E;
        public const uint E_UNEXPECTED = 0x8010001F;
        public const uint E_ICC_INSTALLATION = 0x80100020;
        public const uint E_ICC_CREATEORDER = 0x80100021;
        public const uint E_UNSUPPORTED_FEATURE = 0x80100022;
        public const uint E_DIR_NOT_FOUND = 0x80100023;
        public const uint E_FILE_NOT_FOUND = 0x80100024;
        public const uint E_NO_DIR = 0x80100025;
        public const uint E_NO_FILE = 0x80100026;
        public const uint E_NO_ACCESS = 0x80100027;
        public const uint E_WRITE_TOO_MANY = 0x80100028;
        public const uint E_BAD_SEEK = 0x80100029;
        public const uint E_INVALID_CHV = 0x8010002A;
        public const uint E_UNKNOWN_RES_MNG = 0x8010002B;
        public const uint E_NO_SUCH_CERTIFICATE = 0x8010002C;
        public const uint E_CERTIFICATE_UNAVAILABLE = 0x8010002D;
        public const uint E_NO_READERS_AVAILABLE = 0x8010002E;
        public const uint E_COMM_DATA_LOST = 0x8010002F;
        public const uint E_NO_KEY_CONTAINER = 0x80100030;

        /// <summary>
        /// The W_ codes start at 0x80100065, after a gap that follows E_NO_KEY_CONTAINER at
        /// 0x80100030, so a range check over the E_ codes alone misses them.
        /// </summary>
        public const uint W_UNSUPPORTED_CARD = 0x80100065;
        public const uint W_UNRESPONSIVE_CARD = 0x80100066;
        public const uint W_UNPOWERED_CARD = 0x80100067;
        public const uint W_RESET_CARD = 0x80100068;
        public const uint W_REMOVED_CARD = 0x80100069;
        public const uint W_SECURITY_VIOLATION = 0x8010006A;
        public const uint W_WRONG_CHV = 0x8010006B;
        public const uint W_CHV_BLOCKED = 0x8010006C;
        public const uint W_EOF = 0x8010006D;
        public const uint W_CANCELLED_BY_USER = 0x8010006E;
        public const uint W_CARD_NOT_AUTHENTICATED = 0x8010006F;
    }
}
