namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// What the size detection found out about a file.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFileDetail
    {
        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        [DataMember]
        public LantavoFileType FileType { get; set; }

        /// <summary>
        /// Gets or sets the number of pages of the file.
        /// </summary>
        [DataMember]
        public int TotalNumberOfPages { get; set; }

        /// <summary>
        /// Gets or sets the name of the file as the user handed it in.
        /// </summary>
        [DataMember]
        public string OriginalFileName { get; set; }
    }
}
