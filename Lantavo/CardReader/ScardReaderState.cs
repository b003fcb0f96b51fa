using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.CardReader
{
    /// <summary>
    /// Field order and sizes must match the native reader-state struct; Unicode charset makes
    /// Reader marshal as a wide string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct ScardReaderState
    {        
        public string Reader;
        public IntPtr UserData;
        public uint CurrentState;
        public uint EventState;
        /// <summary>
        /// Holds the number of valid bytes in rgbAtr, not the ATR itself.
        /// </summary>
        public uint Atr;
        /// <summary>
        /// Must stay exactly 36 bytes so the struct size matches; a shorter array breaks the
        /// marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        public Byte[] rgbAtr;
    }
}
