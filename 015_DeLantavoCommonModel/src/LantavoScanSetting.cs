namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The setting a scan is made with.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoScanSetting
    {
        /// <summary>
        /// Gets or sets whether the scan is made on the scanner or offline.
        /// </summary>
        [DataMember]
        public LantavoScanStatus ScanStatus { get; set; }

        /// <summary>
        /// Gets or sets the name of the scan file, without extension.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the output file format.
        /// </summary>
        [DataMember]
        public LantavoFileFormatOutputSetting FileFormatOutputSetting { get; set; }
    }
}
