using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Provides Media Quality Control (MQC) settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterMediaQualityControlSetting
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// The available size of this structure in bytes can be expanded maintaining compatibility.
        /// Must set the size of this structure in bytes to the struct_size member at all time. 
        /// The library cannot be determined the enabled member is invalid when enabling the MQC or not even if the struct_size does not fit to the size of this structure specified by the library.
        /// You need to take care to make the size of this structure equal to the library's specified when using this structure.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4 + 0, size : 4
        [DataMember]                       //specification : Specifies the structure size in bytes, which contains itself.
        public UInt32 struct_size;

        /// <summary>
        /// Indicates MQC for each deck is enabled or disable.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]   //offset: 0x4 + 8, size : 8
        [DataMember]                       //specification : size become 8.

        public bool[] is_enable_media_qc_deck;

        /// <summary>
        /// Specifies the interval time between continuous printing reaches to the MQC. (by ms)
        /// (0 - 65535)
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x4 + 16, size : 2
        [DataMember]                    
        public UInt16 time_media_qc;

        /// <summary>
        /// Specifies the interval media length between continuous printing reaches to the MQC. (by mm)
        /// (0 - 65535).
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x4 + 18, size : 2
        [DataMember]                    
        public UInt16 media_qc_length;
    };
};
