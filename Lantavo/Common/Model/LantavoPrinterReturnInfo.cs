namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Result of a print.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrinterReturnInfo
    {
        /// <summary>
        /// Gets or sets the number of pages finished by the print.
        /// </summary>
        [DataMember]
        public int FinalPageCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the print was interrupted.
        /// </summary>
        [DataMember]
        public bool JobInterrupt { get; set; }
    }
}
