using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Indicates the page status of the printer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterPageStatus
    {
        /// <summary>
        /// Specifies the size of this structure in bytes.
        /// </summary>

        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       
        public UInt32 struct_size;

        /// <summary>
        /// The current status.
        /// </summary>
        /// <remarks>
        /// Use CODE_PAGE_STATUS_INVALID value as an invalid status while not receiving status information from the printer using the WGetPageStatus function.
        /// </remarks>
        [MarshalAs(UnmanagedType.I4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public CODE_PAGE_STATUS status;
    };
};
