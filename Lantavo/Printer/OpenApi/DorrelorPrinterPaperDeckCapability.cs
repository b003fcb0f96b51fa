using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Pack = 1 gives 8 bytes of header plus 128 four-byte codes, 0x208 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterPaperDeckCapability
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       
        public UInt32 struct_size;

        /// <summary>
        /// Maximum number of valid entries in the paper_width array.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public UInt32 valid_count;

        /// <summary>
        /// Capability of the supported paper size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.U4)]   //offset: 0x8, size : 512
        [DataMember]                       
        public CODE_WIDTH[] paper_width;
    };
};
