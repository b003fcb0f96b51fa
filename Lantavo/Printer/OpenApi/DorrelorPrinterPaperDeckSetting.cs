using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.Printer.OpenApi
{
    // Paper deck setting
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterPaperDeckSetting
    {
        /// <summary>
        /// Pack = 1 with 4, 4, 16 and 4 byte fields gives 0x1C bytes; DorrelorPrinterAllDeckSetting
        /// depends on that size.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        //specification : Size of this structure in byte.
        public UInt32 struct_size;

        /// <summary>
        /// Marshalled as I4 although the enum is UInt32; kInvalid keeps the same bit pattern either
        /// way.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        //specification : Paper size index. (value also used as the deck index)
        public CODE_WIDTH code_paper_width;

        /// <summary>
        /// The Guid fills 0x8 to 0x18.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]   //, offset: 0x8, size : 16
        //specification : Registered media master index.
        public Guid media_guid; //0x18

        /// <summary>
        /// The struct ends at 0x1C.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x18, size : 4
        //specification : Paper width adjustment value.
        public UInt32 media_adjustment_selection;
        //offset: 0x1C
    };
};
