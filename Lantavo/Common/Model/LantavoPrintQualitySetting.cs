namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The quality settings a print object is printed with.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintQualitySetting
    {
        /// <summary>
        /// Gets or sets the colour mode.
        /// </summary>
        [DataMember]
        public LantavoColorMode ColorMode { get; set; }
    }
}
