namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Black and white point filter.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFilterBlackWhitePoint
    {
        /// <summary>
        /// Gets or sets the black point.
        /// </summary>
        [DataMember]
        public LantavoFilterPoint BlackPoint { get; set; }

        /// <summary>
        /// Gets or sets the white point.
        /// </summary>
        [DataMember]
        public LantavoFilterPoint WhitePoint { get; set; }
    }
}
