using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    // Printer engine status (a block of its own; the printer status is DorrelorPrinterStatus)
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterEngineStatus
    {
        /// <summary>
        /// Pack = 2 adds no padding here because every field already falls on a 2-byte boundary.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x0, size : 4
        [DataMember]                       //specification : Size in byte of this structure.
        public UInt32 struct_size;

        /// <summary>
        /// Marshalled as 4 bytes, so the engine status enum must fit in 32 bits.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public DORRELOR_PRINTER_ENGINE_STATUS engine_status;

        /// <summary>
        /// 36 UTF-16 characters give 72 bytes, from 0x8 up to 0x50.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]   //offset: 0x8, size : 72
        [DataMember]
        public String decompression_percentage;	//prefix is '@'

        /// <summary>
        /// Struct ends at 0x54.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x50, size : 4
        [DataMember]                       //specification : Printer detailed status.
        public UInt32 detail;//offset: 0x54
    };
								
};
