using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Pack = 1 leaves no padding, so 4 bytes of size plus 8 deck records of 0x1C bytes each come
    /// to 0xE4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterAllDeckSetting
    {
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        //specification : Size of this structure in byte
        public UInt32 struct_size; //offset: 0x4

        /// <summary>
        /// Must hold exactly 8 elements when marshalled; a shorter or null array does not match
        /// SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]	//offset: 0x4, size : 224
        public DorrelorPrinterPaperDeckSetting[] deck_setting;  //all the paper decks setting
    };
};
