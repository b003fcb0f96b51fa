using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Indicates the current status of the folding unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    [DataContract]
    internal struct DorrelorFolderStatus
    {
        /// <summary>
        /// Specifies the structure size in bytes, which contains itself.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       //specification : Size in byte of this structure.
        public UInt32 struct_size;

        /// <summary>
        /// Indicates the current status of the folding unit.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public CODE_FOLDER_ONLINE status_online;

        /// <summary>
        /// Indicates the status when the receiving buffer of the folding unit is full.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x8, size : 4
        [DataMember]                       
        public CODE_FOLDER_FULL status_full;

        /// <summary>
        /// Indicates the status when the folding unit is empty and no printing data comes up to the folding unit.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0xC, size : 4
        [DataMember]                       
        public CODE_FOLDER_EMPTY status_empty;

        /// <summary>
        /// Specifies the error status code.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]   //offset: 0x10, size : 1
        [DataMember]                    
        public byte error_code_1;

        /// <summary>
        /// Specifies the error status code.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]   //offset: 0x11, size : 1
        [DataMember]                    
        public byte error_code_2;

        /// <summary>
        /// Specifies the error status code.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]   //offset: 0x12, size : 1
        [DataMember]                    
        public byte error_code_3;//offset: 0x13

        /// <summary>
        /// OPTIONAL reserved
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]   //offset: 0x13, size : 1
        [DataMember]                    
        public byte reserved;//offset: 0x14
    };
};
