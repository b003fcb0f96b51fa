using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterBlackWhitePoint class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterBlackWhitePoint
    {
        /// <summary>
        ///     Gets or sets the black point.
        /// </summary>
        [DataMember]
        public BlackWhitePointSettings BlackPoint { get; set; } = new BlackWhitePointSettings();

        /// <summary>
        ///     Gets or sets the white point.
        /// </summary>
        [DataMember]
        public BlackWhitePointSettings WhitePoint { get; set; } = new BlackWhitePointSettings();

        /// <summary>
        ///     Gets or sets a value indicating whether keep saturation.
        /// </summary>
        [DataMember]
        public bool KeepSaturation { get; set; }
    }
}
