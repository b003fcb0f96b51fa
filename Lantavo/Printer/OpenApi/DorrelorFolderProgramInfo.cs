using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Provides the folder program’s information stored in the folding unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    [DataContract]
    internal struct DorrelorFolderProgramInfo
    {
        /// <summary>
        /// Specifies the structure size in bytes, which contains itself.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       
        public UInt32 struct_size;

        /// <summary>
        /// Specifies the stored folding program number which is required to query information that the folding unit provides.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public UInt32 program_number;

        /// <summary>
        /// Indicates the folding program is valid or invalid.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]   //offset: 0x8, size : 4
        [DataMember]                       
        public bool valid;

        /// <summary>
        /// Is the OPTION information reserved for future use.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0xc, size : 4
        [DataMember]                       
        public UInt32 binding_margin;

        /// <summary>
        /// Specifies the paper width [mm] that the program supports.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x10, size : 4
        [DataMember]                       
        public UInt32 panel_width;

        /// <summary>
        /// Specifies the signed cross fold length [mm] that the folding program folds.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x14, size : 4
        [DataMember]                       
        public UInt32 cross_fold_length;

        /// <summary>
        /// Specifies the program character string that is set to the program stored in the folding unit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]   //offset: 0x18, size : 256
        [DataMember]                    
        public String program_string;//offset: 0x118
    };
};
