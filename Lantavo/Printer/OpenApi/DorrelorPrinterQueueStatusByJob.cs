using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Indicates the queue status of the printer per job
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterQueueStatusByJob
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       
        public UInt32 struct_size; //offset: 0x0

        /// <summary>
        /// Assigned printing job Id.
        /// </summary>
        /// <discussion>
        /// A driver can generate a job Id for each job to be printed with a job name that appears in the print queue, so that the driver updates the printer queue and cancels a respective job using the job Id.
        /// </discussion>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public UInt32 job_id; //offset: 0x4

        /// <summary>
        /// Specifies the total number of pages in a job.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x8, size : 4
        [DataMember]                       
        public UInt32 page_count; //offset: 0x8

        /// <summary>
        /// Specifies the total number of printed pages.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0xC, size : 4
        [DataMember]                       
        public UInt32 printed_count;//offset: 0xC
    };
};
