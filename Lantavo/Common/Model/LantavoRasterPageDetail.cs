namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Details of one page of a raster file.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoRasterPageDetail : LantavoPageDetail
    {
        /// <summary>
        /// Gets or sets the resolution of the page.
        /// </summary>
        [DataMember]
        public LantavoResolution Resolution { get; set; }
    }
}
