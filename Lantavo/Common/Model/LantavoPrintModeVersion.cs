namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Version of a print mode.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintModeVersion
    {
        /// <summary>
        /// Gets or sets the render resolution.
        /// </summary>
        [DataMember]
        public double RenderDpi { get; set; }

        /// <summary>
        /// Gets or sets the horizontal print resolution.
        /// </summary>
        [DataMember]
        public double ResolutionX { get; set; }

        /// <summary>
        /// Gets or sets the vertical print resolution.
        /// </summary>
        [DataMember]
        public double ResolutionY { get; set; }
    }
}
