/*
 * Mirrors a native system-information record holding USB identification words and three version
 * strings, marshalled sequentially with Pack = 1 and no padding. Traced size: the uint and four
 * ushorts take 12 bytes, then three ByValTStr fields of 32 UTF-16 characters add 64 bytes each,
 * 204 bytes in all.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace De.Lantavo.Printer.OpenApi
{
    [DataContract]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorSystemInfo
    {
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        public uint struct_size;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// Usbドライバーのリリースバージョン"0x0101"=Ver1.01</summary>
        public ushort usb_release_number;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// Usbドライバーの機器情報
        /// 規定値:0</summary>
        public ushort usb_vendor_id;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// Usbドライバーの機器情報
        /// 規定値:0</summary>
        public ushort usb_product_id;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// Usbドライバーの機器情報
        /// 規定値:0</summary>
        public ushort usb_device_id;
        /// <summary>
        /// With CharSet.Unicode each string is a fixed 32-character UTF-16 buffer. On the way to
        /// native memory, text is cut to 31 characters plus the terminating null, and the same
        /// applies to the two strings below.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 )]
        public string usb_driver_version;
        [DataMember]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 )]
        public string service_version;
        [DataMember]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 )]
        public string api_version;
    }
}
