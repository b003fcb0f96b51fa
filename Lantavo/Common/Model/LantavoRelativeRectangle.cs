namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A rectangle relative to the page size.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoRelativeRectangle
    {
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        [DataMember]
        public LantavoRelativePosition Position { get; set; } = new LantavoRelativePosition();

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        [DataMember]
        public LantavoRelativeSize Size { get; set; } = new LantavoRelativeSize();
    }
}
