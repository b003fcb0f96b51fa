namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Up to four color values.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoColorQuad
    {
        /// <summary>
        /// Gets or sets the first value.
        /// </summary>
        [DataMember]
        public short Value0 { get; set; }

        /// <summary>
        /// Gets or sets the second value.
        /// </summary>
        [DataMember]
        public short Value1 { get; set; }

        /// <summary>
        /// Gets or sets the third value.
        /// </summary>
        [DataMember]
        public short Value2 { get; set; }
    }
}
