using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     ColorExchange class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ColorExchange
    {
        /// <summary>
        ///     Gets or sets the source color.
        /// </summary>
        [DataMember]
        public LabColorValue SourceColor { get; set; } = new LabColorValue();

        /// <summary>
        ///     Gets or sets the target color.
        /// </summary>
        [DataMember]
        public LabColorValue TargetColor { get; set; } = new LabColorValue();

        /// <summary>
        ///     Gets or sets the exchange range.
        /// </summary>
        [DataMember]
        public short ExchangeRadius { get; set; }
    }
}
