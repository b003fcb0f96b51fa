namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Histogram of an RGB page area.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoHistogramRgb : LantavoHistogram
    {
        /// <summary>
        /// Gets the red channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel RedChannel { get; private set; } = new LantavoHistogramChannel();

        /// <summary>
        /// Gets the green channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel GreenChannel { get; private set; } = new LantavoHistogramChannel();

        /// <summary>
        /// Gets the blue channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel BlueChannel { get; private set; } = new LantavoHistogramChannel();
    }
}
