using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     HpglPen class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class HpglPen
    {
        /// <summary>
        ///     PenNumber is the Index of the pen selected.
        /// </summary>
        [DataMember]
        public short PenNumber { get; set; }

        /// <summary>
        ///     Width is the value of the pen to print with.
        /// </summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>
        ///     Color is the pen's color value.
        /// </summary>
        [DataMember]
        public RgbColorValue Color { get; set; }
    }
}
