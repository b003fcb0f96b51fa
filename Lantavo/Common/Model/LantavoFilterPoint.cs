namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A color point of a filter and its fraction in percent.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFilterPoint
    {
        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        [DataMember]
        public LantavoColorQuad Value { get; set; }

        /// <summary>
        /// Gets or sets the fraction in percent.
        /// </summary>
        [DataMember]
        public double Fraction { get; set; }
    }
}
