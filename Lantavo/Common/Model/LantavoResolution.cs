namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;
    using De.Lantavo.Common;

    /// <summary>
    /// Resolution in dots per inch.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoResolution
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoResolution"/> class.
        /// </summary>
        public LantavoResolution()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoResolution"/> class with the same resolution in both directions.
        /// </summary>
        /// <param name="dpi">The resolution.</param>
        public LantavoResolution(double dpi)
        {
            HorizontalDpi = dpi;
            VerticalDpi = dpi;
        }

        /// <summary>
        /// Gets or sets the horizontal resolution.
        /// </summary>
        [DataMember]
        public double HorizontalDpi { get; set; }

        /// <summary>
        /// Gets or sets the vertical resolution.
        /// </summary>
        [DataMember]
        public double VerticalDpi { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return LantavoNewToolsPortable.InvariantFormat("{0}x{1} dpi", HorizontalDpi, VerticalDpi);
        }
    }
}
