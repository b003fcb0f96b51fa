namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The media and print mode version a print object uses.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMediaPrintModeVersionPath
    {
        /// <summary>
        /// Gets or sets the print mode version.
        /// </summary>
        [DataMember]
        public LantavoPrintModeVersion PrintModeVersion { get; set; }
    }
}
