namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The offset in millimetres from the left and top edges.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMillimeterPosition
    {
        /// <summary>
        /// Gets or sets the offset from the left edge in millimetres.
        /// </summary>
        [DataMember]
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the offset from the top edge in millimetres.
        /// </summary>
        [DataMember]
        public double Top { get; set; }
    }
}
