using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterAutoThreshold class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterAutoThreshold
    {
        /// <summary>
        ///     Gets or sets the radius. 0.0 converts the image across the entire length/diameter.
        /// </summary>
        [DataMember]
        public double Radius { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether if true the radius of the threshold is set in pixel.
        /// </summary>
        [DataMember]
        public bool RadiusIsPixel { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the setting is active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        ///     Gets or sets the chop black.
        /// </summary>
        [DataMember]
        public byte ChopBlack { get; set; }

        /// <summary>
        ///     Gets or sets the chop white.
        /// </summary>
        [DataMember]
        public byte ChopWhite { get; set; }

        /// <summary>
        ///     Gets or sets the maximum black, a value that specifies not to convert to white if the pixel has a lower value.
        /// </summary>
        [DataMember]
        public byte MaximumBlack { get; set; }

        /// <summary>
        ///     Gets or sets the minimum white, a value that specifies not to convert black if the pixel has a lower value.
        /// </summary>
        [DataMember]
        public byte MinimumWhite { get; set; }

        /// <summary>
        ///     Gets or sets the difference factor.
        /// </summary>
        [DataMember]
        public double DifferenceFactor { get; set; }

        /// <summary>
        ///     Gets or sets the offset.
        /// </summary>
        [DataMember]
        public double Offset { get; set; }
    }
}
