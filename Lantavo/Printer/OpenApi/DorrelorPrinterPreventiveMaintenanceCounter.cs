using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Provides preventive maintenance counters to count printing process.
    /// </summary>
    /// <remarks>
    /// The printer keeps counter for preventive maintenance. These counters can be used to calculate a remaining percentage using WQueryPrinterPreventiveMaintenanceCounter function.
    /// Use this information to re-place printer part when part to be necessary.
    /// (e.g. Decide time to change the photoconductor when the printhead_double_drum_counter has reaches to the maximum number provided by this structure. )
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    [DataContract]
    internal struct DorrelorPrinterPreventiveMaintenanceCounter
    {
        /// <summary>
        /// Number of counts.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0, size : 4
        [DataMember]                       
        public UInt32 counter;

        /// <summary>
        /// Maximum number of counts.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]   //offset: 0x4, size : 4
        [DataMember]                       
        public UInt32 maximum;
    };
};
