namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Histogram of one color channel: the number of pixels per channel value.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoHistogramChannel
    {
        /// <summary>
        /// Gets the number of pixels per channel value; values no pixel has are left out.
        /// </summary>
        [DataMember]
        public Dictionary<byte, int> HistogramData { get; private set; } = new Dictionary<byte, int>();

        /// <summary>
        /// Sets the histogram data.
        /// </summary>
        /// <param name="histogramData">The number of pixels per channel value; null clears the data.</param>
        public void SetHistogramData(Dictionary<byte, int> histogramData)
        {
            HistogramData = histogramData ?? new Dictionary<byte, int>();
        }
    }
}
