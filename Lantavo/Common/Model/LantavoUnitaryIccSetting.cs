namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// ICC settings of which each value may be left unset.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoUnitaryIccSetting
    {
        /// <summary>
        /// Gets or sets whether an embedded RGB profile is used.
        /// </summary>
        [DataMember]
        public bool? RgbUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets whether an embedded CMYK profile is used.
        /// </summary>
        [DataMember]
        public bool? CmykUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets the RGB input profile id.
        /// </summary>
        [DataMember]
        public int RgbInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets the CMYK input profile id.
        /// </summary>
        [DataMember]
        public int CmykInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets the Lab profile id.
        /// </summary>
        [DataMember]
        public int LabProfileId { get; set; }

        /// <summary>
        /// Gets or sets the grey profile id.
        /// </summary>
        [DataMember]
        public int GreyProfileId { get; set; }

        /// <summary>
        /// Gets or sets the rendering intent.
        /// </summary>
        [DataMember]
        public LantavoRenderingIntent RenderingIntent { get; set; }

        /// <summary>
        /// Gets or sets whether device CMYK is not color managed.
        /// </summary>
        [DataMember]
        public bool? DisableColorManagementForDeviceCmyk { get; set; }

        /// <summary>
        /// Gets or sets whether overprint is enabled.
        /// </summary>
        [DataMember]
        public bool? EnableOverprint { get; set; }

        /// <summary>
        /// Gets or sets whether fast color is used.
        /// </summary>
        [DataMember]
        public bool? UseFastColor { get; set; }

        /// <summary>
        /// Gets or sets whether the X3 profile is used.
        /// </summary>
        [DataMember]
        public bool? UseX3Profile { get; set; }
    }
}
