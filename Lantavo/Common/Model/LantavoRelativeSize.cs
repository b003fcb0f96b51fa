namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A size relative to the page size (0 to 1).
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoRelativeSize
    {
        /// <summary>
        /// Gets or sets the relative width.
        /// </summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the relative height.
        /// </summary>
        [DataMember]
        public double Height { get; set; }
    }
}
