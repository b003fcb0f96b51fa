using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Provides all of the information about the folder unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 2)]
    [DataContract]
    internal struct DorrelorFolderInfo
    {
        /// <summary>
        /// The native side reads this field to tell the layout it was given; set it to the
        /// marshalled size of this struct (0x68 bytes with Pack = 2) before passing it in.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       //specification : specifies the size of the structure in bytes.
        public UInt32 struct_size;

        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        [DataMember]                       //specification : indicates the folding unit's manufacturer name.
        public CODE_FOLDER_MFR folder_manufacturer;

        /// <summary>
        /// ByValTStr counts UTF-16 characters under CharSet.Unicode, so 16 characters take 32
        /// bytes; longer strings are cut to fit, one slot being kept for the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]    //offset: 0x8   size : 32
        [DataMember]                       //specification : indicates the folding unit's model name.
        public String model_name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]    //offset: 0x28   size : 32
        [DataMember]                       //specification : indicates the folding unit's firmware version.
        public String firmware_version;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x48, size : 4
        [DataMember]                       //specification : OPTIONAL reserved for future use.
        public UInt32 mode_code;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4C, size : 4
        [DataMember]                       //specification : indicates the sum of folding programs which stored in the folding unit.
        public UInt32 number_of_folding_program;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x50, size : 4
        [DataMember]                       //specification : indicates the maximum speed that printing operation can be adjusted depending on the folding unit. by [mm/s]
        public UInt32 maximum_speed;

        /// <summary>
        /// Marshalled as a 4-byte signed integer whatever the enum's declared base type, so its
        /// values must fit in 32 bits.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x54, size : 4
        [DataMember]                       //specification : indicates the folding unit's available operation mode.
        public CODE_FOLDER_OPTION folder_options;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x58, size : 4
        [DataMember]                       //specification : indicates the minimum fold length by [mm]
        public UInt32 minimum_fold_length;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x5C, size : 4
        [DataMember]                       //specification : indicates the maximum fold length by [mm]
        public UInt32 maximum_fold_length;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x60, size : 4
        [DataMember]                       //specification : indicates the minimum fold width by [mm]
        public UInt32 minimum_fold_width;

        /// <summary>
        /// Last field ends at 0x68; adding fields after it changes struct_size and the layout the
        /// native side expects.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x64, size : 4
        [DataMember]                       //specification : indicates the maximum fold width by [mm]
        public UInt32 maximum_fold_width;//offset: 0x68
    };
};
