using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Indicates the printing data and color processing information in the printer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterRunningStatus
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       //specification : Size in byte of this structure.
        public UInt32 struct_size;

        /// <summary>
        /// Contains information about the next print timing.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public CODE_NEXT_PRINT_TIMING timing;
    };
};
