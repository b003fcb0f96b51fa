namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An offset relative to the page size (0 to 1) from the left and top edges.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoRelativePosition
    {
        /// <summary>
        /// Gets or sets the offset from the left edge.
        /// </summary>
        [DataMember]
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the offset from the top edge.
        /// </summary>
        [DataMember]
        public double Top { get; set; }
    }
}
