namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The output file format of a scan or file processing.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFileFormatOutputSetting
    {
        /// <summary>
        /// Gets or sets the default file extension of the format, without the dot.
        /// </summary>
        [DataMember]
        public string DefaultExtension { get; set; }
    }
}
