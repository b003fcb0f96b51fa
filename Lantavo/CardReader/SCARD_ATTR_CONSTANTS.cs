/*
 * Names the attribute identifiers that can be passed to SCardGetAttrib. Each one is built by
 * shifting a SCARD_CLASS value into the upper 16 bits and putting an attribute number in the lower
 * 16. The class enum only feeds these constant expressions, so changing a class value changes
 * every attribute in that group. Example: VENDOR_NAME is 1 << 16 | 0x0100 = 0x00010100.
 */
namespace De.Lantavo.CardReader
{
    /// <summary>
    /// The uint base lets a member be cast straight to the uint dwAttrId parameter, and the largest
    /// value, SUPRESS_T1_IFS_REQUEST at 0x7FFF0007, still fits.
    /// </summary>
    public enum SCARD_ATTR: uint
    {
       VENDOR_NAME = ((uint)SCARD_CLASS.VENDOR_INFO << 16) | 0x0100,
       VENDOR_IFD_TYPE = ((uint)SCARD_CLASS.VENDOR_INFO << 16) | 0x0101,
       VENDOR_IFD_VERSION = ((uint)SCARD_CLASS.VENDOR_INFO << 16) | 0x0102,
       VENDOR_IFD_SERIAL_NO = ((uint)SCARD_CLASS.VENDOR_INFO << 16) | 0x0103,


/*
 *  Protocol Properties
 */
        CHANNEL_ID = ((uint)SCARD_CLASS.COMMUNICATIONS << 16) | 0x0110,


/*
 *  ISO Communications Properties
 */
        PROTOCOL_TYPES = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0120,
        /// <summary>
        /// Within one class the low word just counts up: DEFAULT_CLK is 3 &lt;&lt; 16 | 0x0121 =
        /// 0x00030121, and the group ends with MAX_IFSD at 0x00030125.
        /// </summary>
        DEFAULT_CLK = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0121,
        MAX_CLK = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0122,
        DEFAULT_DATA_RATE = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0123,
        MAX_DATA_RATE = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0124,
        MAX_IFSD = ((uint)SCARD_CLASS.PROTOCOL << 16) | 0x0125,

/*
 *  Power Management Properties
 */
        POWER_MGMT_SUPPORT = ((uint)SCARD_CLASS.POWER_MGMT << 16) | 0x0131,

/*
 *  Security Properties
 */
        USER_TO_CARD_AUTH_DEVICE = ((uint)SCARD_CLASS.SECURITY << 16) | 0x0140,
        USER_AUTH_INPUT_DEVICE = ((uint)SCARD_CLASS.SECURITY << 16) | 0x0142,

/*
 *  Mechanical Characteristics
 */
        CHARACTERISTICS = ((uint)SCARD_CLASS.MECHANICAL << 16) | 0x0150,

/*
 *  Current status properties
 */
        CURRENT_PROTOCOL_TYPE = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0201,
        /// <summary>
        /// IFD_PROTOCOL is 8, so these run from 0x00080201 for CURRENT_PROTOCOL_TYPE to 0x0008020C
        /// for EXTENDED_BWT.
        /// </summary>
        CURRENT_CLK = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0202,
        CURRENT_F = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0203,
        CURRENT_D = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0204,
        CURRENT_N = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0205,
        CURRENT_W = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0206,
        CURRENT_IFSC = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0207,
        CURRENT_IFSD = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0208,
        CURRENT_BWT = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x0209,
        CURRENT_CWT = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x020a,
        CURRENT_EBC_ENCODING = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x020b,
        EXTENDED_BWT = ((uint)SCARD_CLASS.IFD_PROTOCOL << 16) | 0x020c,


/*
 *  Vendor-specific Attributes
 */
        ICC_PRESENCE = ((uint)SCARD_CLASS.ICC_STATE << 16) | 0x0300,
        ICC_INTERFACE_STATUS = ((uint)SCARD_CLASS.ICC_STATE << 16) | 0x0301,
        CURRENT_IO_STATE = ((uint)SCARD_CLASS.ICC_STATE << 16) | 0x0302,
        ATR_STRING = ((uint)SCARD_CLASS.ICC_STATE << 16) | 0x0303,
        ICC_TYPE_PER_ATR = ((uint)SCARD_CLASS.ICC_STATE << 16) | 0x0304,
        /// <summary>
        /// The ESC_ members and MAXINPUT use class 7 with low words from 0xA000, which gives
        /// 0x0007A000 for ESC_RESET.
        /// </summary>
        ESC_RESET = ((uint)SCARD_CLASS.VENDOR_DEFINED << 16) | 0xA000,
        ESC_CANCEL = ((uint)SCARD_CLASS.VENDOR_DEFINED << 16) | 0xA003,
        ESC_AUTHREQUEST = ((uint)SCARD_CLASS.VENDOR_DEFINED << 16) | 0xA005,
        MAXINPUT = ((uint)SCARD_CLASS.VENDOR_DEFINED << 16) | 0xA007,


/*
 *  Additional device properties.  
 */
        DEVICE_UNIT = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0001,
        DEVICE_IN_USE = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0002,
        /// <summary>
        /// The _A and _W pairs differ only in the low word. By the Windows naming rule, _A returns
        /// an ANSI string and _W a UTF-16 one, so the byte length read back differs for the same
        /// name.
        /// </summary>
        DEVICE_FRIENDLY_NAME_A = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0003,
        DEVICE_SYSTEM_NAME_A = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0004,
        DEVICE_FRIENDLY_NAME_W = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0005,
        DEVICE_SYSTEM_NAME_W = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0006,
        SUPRESS_T1_IFS_REQUEST = ((uint)SCARD_CLASS.SYSTEM << 16) | 0x0007,


/*
 *  One last provision: a set of attributes used for performance counters
 */
        PERF_NUM_TRANSMISSIONS = ((uint)SCARD_CLASS.PERF << 16) | 0x0001,
        /// <summary>
        /// PERF is 0x7FFE, so these sit just below the SYSTEM group, at 0x7FFE0001 to 0x7FFE0003.
        /// </summary>
        PERF_BYTES_TRANSMITTED = ((uint)SCARD_CLASS.PERF << 16) | 0x0002,
        PERF_TRANSMISSION_TIME = ((uint)SCARD_CLASS.PERF << 16) | 0x0003,
    };

/// <summary>
/// Each class must stay below 0x10000, because the shift in SCARD_ATTR drops any bits above 32. A
/// class of 0x10001, for example, would shift to 0x00010000 and collide with VENDOR_INFO.
/// </summary>
internal enum SCARD_CLASS : uint
    {
        VENDOR_INFO = 1,
        COMMUNICATIONS = 2,
        PROTOCOL = 3,
        POWER_MGMT = 4,
        SECURITY = 5,
        MECHANICAL = 6,
        VENDOR_DEFINED = 7,
        IFD_PROTOCOL = 8,
        ICC_STATE = 9,
        PERF = 0x7ffe,
        SYSTEM = 0x7fff
    }
}
