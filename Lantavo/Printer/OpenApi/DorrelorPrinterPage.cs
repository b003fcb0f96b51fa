using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.Printer.OpenApi
{
    // Printer page settings (warning : public value of exit is only up or down, duplex is no clear)
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterPage
    {
        /// <summary>
        /// Has no DataMember attributes, so this layout is only marshalled, never data-contract
        /// serialized.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x0, size : 4
        public UInt32 struct_size;

        /// <summary>
        /// Must name a type listed in the capability's supporting_compression array.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        public CODE_COMPRESSION_TYPE compression_type; //allowed compression type

        /// <summary>
        /// Image width and height are in the same units that the image sizes below describe.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x8, size : 4
        public UInt32 image_width;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0xC, size : 4
        public UInt32 image_height;

        /// <summary>
        /// One compressed size per plane K, C, M and Y; 8 bytes each, 0x10 to 0x30.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]   //offset: 0x10, size : 8
        public Int64 image_size_K;	//compressed image size

        [MarshalAs(UnmanagedType.I8)]   //offset: 0x18, size : 8
        public Int64 image_size_C;	//compressed image size

        [MarshalAs(UnmanagedType.I8)]   //offset: 0x20, size : 8
        public Int64 image_size_M;	//compressed image size

        [MarshalAs(UnmanagedType.I8)]   //offset: 0x28, size : 8
        public Int64 image_size_Y;	//compressed image size

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x30, size : 4
        public UInt32 paper_length;

        /// <summary>
        /// 4 bytes, so the deck code is read as a 32-bit value.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x34, size : 4
        public CODE_DECK paperdeck_code; //The paper deck code	

        /// <summary>
        /// 8 bytes wide, unlike the 4-byte deck code above it.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]   //offset: 0x38, size : 8
        public CODE_DECK_AUTO_SWITCH deck_auto_switch; //Allow to change the paper deck of the same size when selected deck is empty.
																			   //Not use this field in the KPF command deck selection mode is 1.

        [MarshalAs(UnmanagedType.I4)]   //offset: 0x40, size : 4
        public CODE_WIDTH switch_hint_width;

        /// <summary>
        /// A Guid is 16 bytes, from 0x44 up to 0x54.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]   //Guid, offset: 0x44, size : 16
        public Guid switch_hint_media;

        /// <summary>
        /// Holds 4 bytes so paper_exit_setting stays at 0x58.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x54, size : 4
        public UInt32 reserved;

        /// <summary>
        /// Exit, folding and delay fields take 2 bytes each, 0x58 to 0x60.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x58, size : 2
        public UInt16 paper_exit_setting;

        /// <summary>
        /// Names a program stored in the folding unit, as listed by
        /// DorrelorFolderProgramInfo.program_number.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x5A, size : 2
        public UInt16 folding_program_number;

        [MarshalAs(UnmanagedType.U2)]   //offset: 0x5C, size : 2
        public UInt16 delay_for_next_page;

        [MarshalAs(UnmanagedType.U2)]   //offset: 0x5E, size : 2
        public UInt16 delay_for_prev_page;

        /// <summary>
        /// Should lie within the capability's image_enhancement_range.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x60, size : 2
        public Int16 image_enhancement; //Toner reduction function.

        [MarshalAs(UnmanagedType.I2)]   //offset: 0x62, size : 2
        public Int16 image_shift;

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x64, size : 4
        public UInt32 flags;

        /// <summary>
        /// Print densities for K, C, M and Y follow in that order, 2 bytes each.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x68, size : 2
        public Int16 print_density_K;

        [MarshalAs(UnmanagedType.I2)]   //offset: 0x6A, size : 2
        public Int16 print_density_C;

        [MarshalAs(UnmanagedType.I2)]   //offset: 0x6C, size : 2
        public Int16 print_density_M;

        [MarshalAs(UnmanagedType.I2)]   //offset: 0x6E, size : 2
        public Int16 print_density_Y;

        /// <summary>
        /// Struct ends at 0x74.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x70, size : 2
        public UInt16 smart_speed; // smart speed

        /// <summary>
        /// Marshalled as 2 bytes, matching the 2-byte entries in the capability's
        /// supporting_resolution_codes.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x72, size : 2
        public CODE_RESOLUTION code_resolution;
    };
};
