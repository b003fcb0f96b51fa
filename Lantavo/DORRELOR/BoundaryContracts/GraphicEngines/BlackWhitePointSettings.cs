using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     BlackWhitePointSettings class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class BlackWhitePointSettings
    {
        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        [DataMember]
        public ColorQuad Value { get; set; } = new ColorQuad();

        /// <summary>
        ///     Gets or sets a value indicating whether the hot spot is adaptive adaptive.
        /// </summary>
        [DataMember]
        public bool IsAdaptive { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the hot spot is colorized.
        /// </summary>
        [DataMember]
        public bool IsColorized { get; set; }

        /// <summary>
        ///     Gets or sets the fraction.
        /// </summary>
        [DataMember]
        public short Fraction { get; set; }
    }
}
