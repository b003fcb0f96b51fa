using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    // Printer information
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterInfo
    {
        /// <summary>
        /// With Pack = 1 and UTF-16 strings, each string's byte size is twice its SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x0, size : 4
        [DataMember]                       //specification : Size in byte of this structure.
        public UInt32 struct_size;

        /// <summary>
        /// 20 characters give 40 bytes, from 0x4 up to 0x2C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]	//offset: 0x4, size : 40
        [DataMember]                       //specification : Firmware version.
        public String version_firmware;

        /// <summary>
        /// 8 characters give 16 bytes, from 0x2C up to 0x3C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]	//offset: 0x2C, size : 16
        [DataMember]                       //specification : Communication version.
        public String version_communication;

        /// <summary>
        /// 16 characters give 32 bytes, from 0x3C up to 0x5C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]	//offset: 0x3C, size : 32
        [DataMember]                       //specification : Printer serial number.
        public String serial_number;

        /// <summary>
        /// Model, vendor and manufacturer names each take 64 characters, 128 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]	//offset: 0x5C, size : 128
        [DataMember]                       //specification : Printer model name.
        public String model_name;

        /// <summary>
        /// Starts at 0x5C + 0x80 = 0xDC.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]	//offset: 0xDC, size : 128
        [DataMember]                       //specification : Printer vendor name.
        public String vendor_name;

        /// <summary>
        /// Starts at 0xDC + 0x80 = 0x15C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]	//offset: 0x15C, size : 128
        [DataMember]                       //specification : Printer manufacturer name.
        public String manufacturer_name;

        /// <summary>
        /// 32 characters give 64 bytes, so the struct ends at 0x21C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]	//offset: 0x1DC, size : 64
        [DataMember]                       //specification : Hardware version.
        public String version_hardware;
    };
};
