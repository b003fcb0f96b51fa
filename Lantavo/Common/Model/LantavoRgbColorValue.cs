namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// RGB color value; each channel is valid from 0 to 255.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoRgbColorValue : ILantavoValueEquatable<LantavoRgbColorValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRgbColorValue"/> class.
        /// </summary>
        /// <param name="valueR">The red value.</param>
        /// <param name="valueG">The green value.</param>
        /// <param name="valueB">The blue value.</param>
        public LantavoRgbColorValue(short valueR, short valueG, short valueB)
        {
            ValueR = valueR;
            ValueG = valueG;
            ValueB = valueB;
        }

        /// <summary>
        /// Gets or sets the red value.
        /// </summary>
        [DataMember]
        public short ValueR { get; set; }

        /// <summary>
        /// Gets or sets the green value.
        /// </summary>
        [DataMember]
        public short ValueG { get; set; }

        /// <summary>
        /// Gets or sets the blue value.
        /// </summary>
        [DataMember]
        public short ValueB { get; set; }

        /// <summary>
        /// Tells whether every channel lies from 0 to 255.
        /// </summary>
        /// <returns><c>true</c> if the value is valid.</returns>
        public bool IsValid()
        {
            return ValueR >= 0 && ValueR <= 255 && ValueG >= 0 && ValueG <= 255 && ValueB >= 0 && ValueB <= 255;
        }

        /// <summary>
        /// Tells whether the other value has the same channels.
        /// </summary>
        /// <param name="other">The other value.</param>
        /// <param name="ignoreId">Not used; the value has no id.</param>
        /// <returns><c>true</c> if the channels are equal.</returns>
        public bool ValueEquals(LantavoRgbColorValue other, bool ignoreId)
        {
            return other != null && ValueR == other.ValueR && ValueG == other.ValueG && ValueB == other.ValueB;
        }
    }
}
