namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A size in millimetres.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMillimeterSize
    {
        /// <summary>
        /// Gets or sets the width in millimetres.
        /// </summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height in millimetres.
        /// </summary>
        [DataMember]
        public double Height { get; set; }
    }
}
