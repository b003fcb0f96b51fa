using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Printer headjoint adjustment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 2)]
    [DataContract]
    internal struct DorrelorPrinterHeadJointAdjustment
    {
        /// <summary>
        /// Left side headjoint.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]   //offset: 0x0, size : 2
        [DataMember]                       //specification : Setting range is defined by minimum_printhead_joint and maximum_printhead_joint which is referenced from DorrelorPrinterCapability.
        public short left_side;

        /// <summary>
        /// Right side headjoint.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]
        [DataMember]
        public short right_side;
    };
};
