namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Histogram of an Lab page area.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoHistogramLab : LantavoHistogram
    {
        /// <summary>
        /// Gets the L channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel LChannel { get; private set; } = new LantavoHistogramChannel();

        /// <summary>
        /// Gets the a channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel AChannel { get; private set; } = new LantavoHistogramChannel();

        /// <summary>
        /// Gets the b channel.
        /// </summary>
        [DataMember]
        public LantavoHistogramChannel BChannel { get; private set; } = new LantavoHistogramChannel();
    }
}
