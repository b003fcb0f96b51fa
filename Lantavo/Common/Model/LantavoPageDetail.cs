namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The detail of one page of a file.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPageDetail
    {
        /// <summary>
        /// Gets or sets the index of the page.
        /// </summary>
        [DataMember]
        public int PageIndex { get; set; }

        /// <summary>
        /// Gets or sets the size of the page.
        /// </summary>
        [DataMember]
        public LantavoMillimeterSize Size { get; set; }
    }
}
