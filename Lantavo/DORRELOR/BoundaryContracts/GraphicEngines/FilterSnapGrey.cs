using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterSnapGrey class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterSnapGrey
    {
        /// <summary>
        ///     Gets or sets the input saturation low.
        /// </summary>
        [DataMember]
        public byte InputSaturationLow { get; set; }

        /// <summary>
        ///     Gets or sets the input saturation high.
        /// </summary>
        [DataMember]
        public byte InputSaturationHigh { get; set; }

        /// <summary>
        ///     Gets or sets the output saturation low.
        /// </summary>
        [DataMember]
        public byte OutputSaturationLow { get; set; }

        /// <summary>
        ///     Gets or sets the output saturation high.
        /// </summary>
        [DataMember]
        public byte OutputSaturationHigh { get; set; }

        /// <summary>
        ///     Gets or sets the output saturation maximum.
        /// </summary>
        [DataMember]
        public byte OutputSaturationMaximum { get; set; }
    }
}
