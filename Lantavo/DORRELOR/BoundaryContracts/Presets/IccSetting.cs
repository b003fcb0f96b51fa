using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Container for icc preset settings.
    /// </summary>
    public class IccSetting {
        /// <summary>
        /// Gets or sets the RGB input profile id.
        /// </summary>
        /// <value>The RGB input profile id.</value>
        public int RgbInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets the CMYK input profile id.
        /// </summary>
        /// <value>The CMYK input profile id.</value>
        public int CmykInputProfileId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [embedded profile] should be used for rgb.
        /// </summary>
        /// <value><c>true</c> if [use embedded profile] is used for rgb; otherwise, <c>false</c>.</value>
        public bool RgbUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [embedded profile] should be used for cmyk.
        /// </summary>
        /// <value><c>true</c> if [use embedded profile] is used for cmyk; otherwise, <c>false</c>.</value>
        public bool CmykUseEmbeddedProfile { get; set; }

        /// <summary>
        /// Gets or sets the rendering intent.
        /// </summary>
        /// <value>The rendering intent.</value>
        public RenderingIntent RenderingIntent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [fast color] should be used.
        /// </summary>
        /// <value><c>true</c> if [use fast color] is used; otherwise, <c>false</c>.</value>
        public bool UseFastColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [X3 profile] should be used.
        /// </summary>
        /// <value><c>true</c> if [use X3 profile] is used; otherwise, <c>false</c>.</value>
        public bool UseX3Profile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [color management for device cmyk] should be disabled.
        /// </summary>
        /// <value><c>true</c> if [disable colormanagement for device cmyk] is disabled; otherwise, <c>false</c>.</value>
        public bool DisableColorManagementForDeviceCmyk { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [overprint] should be enabled.
        /// </summary>
        /// <value><c>true</c> if [overprint is enabled; otherwise, <c>false</c>.</value>
        public bool EnableOverprint { get; set; }

        /// <summary>
        /// Gets or sets the Lab profile id.
        /// </summary>
        /// <value>The Lab profile id.</value>
        public int LabProfileId { get; set; }

        /// <summary>
        /// Gets or sets the Grey profile id.
        /// </summary>
        /// <value>The Grey profile id.</value>
        public int GreyProfileId { get; set; }
    }
}
