using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    // Printer capability
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    [DataContract]
    internal struct DorrelorPrinterCapability
    {
        /// <summary>
        /// With Pack = 1 every offset below follows only from field order and size; reordering or
        /// resizing a field shifts every later offset.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       //specification : Size in byte of this structure.
        public UInt32 struct_size;

        //--------------------------------------------------------
        // Color Printer
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x4, size : 2
        [DataMember]                       //specification : 1 for color, 0 for monochrome.
        public short color;  //0 for monochrome.

        //--------------------------------------------------------
        // Bypass tray
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x6, size : 2
        [DataMember]                       //specification : 1 for exist, 0 for not exist.
        public short bypassdeck;  //0 for no bypass tray

        //--------------------------------------------------------
        // Paper feed deck number
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x8, size : 2
        [DataMember]                       //specification : number of deck
        public short number_of_paperdeck;	//Do not include bypass tray, ex) return 8 means 8 trays plus 1 bypass tray

        //--------------------------------------------------------
        // Density settings range.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0xA, size : 2
        [DataMember]                       //specification : Min ~ Max index.
        public short print_density_range;

        //--------------------------------------------------------
        // Image enhancement settings range.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0xC, size : 2
        [DataMember]                       //specification : Min ~ Max index.
        public short image_enhancement_range;

        //--------------------------------------------------------
        // Density adjustment settings range.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0xE, size : 2
        [DataMember]                       //specification : Min ~ Max index.
        public short density_adjustment_range;

        //--------------------------------------------------------
        // Print positioning settings range.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x10, size : 2
        [DataMember]                       //specification : Left to right.
        public short minimum_print_position;

        /// <summary>
        /// The position range is given as a minimum and maximum pair rather than one index like the
        /// ranges above.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x12, size : 2
        [DataMember]                       //specification : Left to right.
        public short maximum_print_position;

        [MarshalAs(UnmanagedType.I2)]   //offset: 0x14, size : 2
        [DataMember]                       //specification : Function index.
        public short maximum_media_adjustment_selection;	//this is the media adjustment index information

        //Reserved.
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x16, size : 2
        [DataMember]                    
        public short reserved;


        /// <summary>
        /// Kept only to hold its 16 bytes so later offsets stay put; resolution now comes from
        /// supporting_resolution_codes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I2)]   //offset: 0x18, size : 16
        [DataMember]                    
        public short[] reserved_for_old_resolutions; //reserved for old resolution information, from version 3.1.0.0, we are using the code_resolution


        //--------------------------------------------------------
        // Printing speed settings.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I2)]   //offset: 0x28, size : 8
        [DataMember]                       //specification : Monochrome print speeds.
        public short[] supporting_printspeeds_mono;

        /// <summary>
        /// Each speed array needs exactly 4 entries for the marshaller.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I2)]   //offset: 0x30, size : 8
        [DataMember]                       //specification : Color print speeds.
        public short[] supporting_printspeeds_color;

        //--------------------------------------------------------
        // Process color.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I2)]   //offset: 0x38, size : 8
        [DataMember]                       //specification : Process color name.
        public OpenApiColorCode[] process_color;

        //--------------------------------------------------------
        // Printer units.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x40, size : 4
        [DataMember]                       //specification : Printer unit setup bits.
        public CODE_BUILTIN_UNIT builtin_unit;

        /// <summary>
        /// Marshalled as 2 bytes, so every value of the enum must fit in 16 bits.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x44, size : 2
        [DataMember]                       //specification : Special function.
        public CODE_SPECIAL_FUNCTION special_function;

        /// <summary>
        /// Padding that keeps supporting_compression at 0x48.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x46, size : 2
        [DataMember]                       //specification : Reserved.
        public UInt16 dummy;

        //--------------------------------------------------------
        // Compression type
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I4)]   //offset: 0x48, size : 32
        [DataMember]                       //specification : Supporting compression type (CODE_COMPRESSION_TYPE)
        public CODE_COMPRESSION_TYPE[] supporting_compression;

        /// <summary>
        /// The deck can report a length here even when no paper is loaded.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x68
        [DataMember]                       //specification : maximum paper length, there might be paper deck but there is no actual paper
        public UInt32 maximum_paper_length;

        /// <summary>
        /// Padding that aligns the 8-byte fields that follow at 0x70.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x6C, size : 4
        [DataMember]                    
        public UInt32 dummy2;


        /// <summary>
        /// Marshalled as 8 bytes, so the enum needs a 64-bit base type to hold the whole bit set.
        /// </summary>
        [MarshalAs(UnmanagedType.U8)]   //offset: 0x70, size : 8
        [DataMember]                       //specification : Execute function. (Adjust, Clean, Power off, Reset).
        public CODE_CAPABLE_EXECUTE_FUNCTION execute_function;

        [MarshalAs(UnmanagedType.U8)]   //offset: 0x78, size : 8
        [DataMember]                       //specification : Adjust, maintain.
        public CODE_CAPABLE_PRINTER_SETTING printer_setting;

        //--------------------------------------------------------
        // Periphery unit.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x80, size : 4
        [DataMember]                       //specification : Periphery unit.
        public CODE_PERIPHERAL_UNIT capable_peripheral_unit;

        //--------------------------------------------------------
        // Printhead joint adjustment range.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x84, size : 2
        [DataMember]                       //specification : Printhead joint adjustment range.
        public short minimum_printhead_joint;

        /// <summary>
        /// Head joint values in DorrelorPrinterHeadJointAdjustment must lie between the minimum and this
        /// maximum.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x86, size : 2
        [DataMember]                       //specification : Printhead joint adjustment range.
        public short maximum_printhead_joint;

        //--------------------------------------------------------
        // Maintenance counter.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x88, size : 4
        [DataMember]                       //specification : Printer counter support.
        public CODE_CAPABLE_COUNTER counter;

        //--------------------------------------------------------
        // Smart Speed.
        //--------------------------------------------------------
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x8C, size : 2
        [DataMember]                       //specification : Smart speed
        public UInt16 smart_speed;

        /// <summary>
        /// Sets how many entries of paperexit_destination are meaningful, at most 8.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x8E, size : 2
        [DataMember]                       //specification : Number of paper exit current printer support.
        public UInt16 number_of_paperexit;

        /// <summary>
        /// Each destination is marshalled as 2 bytes, 8 entries, 16 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U2)]   //offset: 0x90, size : 16 
        [DataMember]                    
        public CODE_PAPEREXIT_DESTINATION[] paperexit_destination;

        /// <summary>
        /// Has no DataMember, so data contract serialization leaves it out even though it is
        /// marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U2)]   //offset: 0xA0
        public CODE_RESOLUTION[] supporting_resolution_codes;
    };
};
