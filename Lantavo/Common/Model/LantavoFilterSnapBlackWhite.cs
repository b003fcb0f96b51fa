namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Filter that snaps colors near black and white to black and white.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFilterSnapBlackWhite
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
