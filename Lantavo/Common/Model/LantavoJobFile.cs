namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A file of a job.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoJobFile
    {
        /// <summary>
        /// Gets or sets the job the file belongs to.
        /// </summary>
        [DataMember]
        public LantavoJobItem JobItem { get; set; }

        /// <summary>
        /// Gets or sets what the size detection found out about the file.
        /// </summary>
        [DataMember]
        public LantavoFileDetail FileDetail { get; set; }

        /// <summary>
        /// Gets or sets the setting the file was scanned with, <c>null</c> for a file that was not scanned.
        /// </summary>
        [DataMember]
        public LantavoScanSetting ScanSetting { get; set; }
    }
}
