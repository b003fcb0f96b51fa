using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Indicates the queue status of the printer.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 16, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterQueueStatus
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [FieldOffsetAttribute(0)]
        public UInt32 struct_size;

        /// <summary>
        /// Total number of pages in the print queue, including held and printing jobs.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        [FieldOffsetAttribute(4)]                       
        public UInt32 total_jobs; //pagecount, not job_count  

        /// <summary>
        /// OPTIONAL is currently reserved for future use, total_job_length replaced with I
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0x8, size : 2
        [FieldOffsetAttribute(8)]                       
        public UInt16 status;

        /// <summary>
        /// Not use
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]   //offset: 0xA, size : 2
        [FieldOffsetAttribute(10)]                       
        public UInt16 reason;//offset: 0xC

        //Replaced after version 10
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]   //offset: 0x10, size : 16
        [FieldOffsetAttribute(16)]                       
        public byte[] temp;//offset: 0x10			//used for temporary buffer
    };
};
