using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Pack = 1 with 4-byte fields gives 0x38 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterCounterSetting
    {
        /// <summary>
        /// Specificies the size of this structure in bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        public UInt32 struct_size; //offset: 0x0

        /// <summary>
        /// Total number of pages printed.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        public UInt32 total_counter;

        /// <summary>
        /// Number of pages printed for type A. (Reserved for future use)
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x8, size : 4
        public UInt32 counter_A;

        /// <summary>
        /// Counters B through G have no stated meaning here; their order alone fixes their offsets.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0xC, size : 4
        public UInt32 counter_B;

        /// <summary>
        /// 5 entries of 4 bytes fill 0x10 up to 0x24; the array must hold exactly 5 elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.I4)]   //offset: 0x10, size : 20
        public UInt32[] pm_counter; //Number of pages printed per tray
        //offset: 0x24

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x24, size : 4
        public UInt32 counter_C; //offset: 0x24

        /// <summary>
        /// Each counter takes 4 bytes, so this one is 4 past counter_C.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x28, size : 4    
        public UInt32 counter_D; //offset: 0x28

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x2C, size : 4    
        public UInt32 counter_E; //offset: 0x2C

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x30, size : 4    
        public UInt32 counter_F; //offset: 0x30

        [MarshalAs(UnmanagedType.U4)]   //offset: 0x34, size : 4    
        public UInt32 counter_G;
    };
};
