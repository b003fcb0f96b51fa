using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents a page setting of a job.
    /// </summary>
    public class JobPageSetting : JobPageSettingBase
    {
        /// <summary>
        /// Gets or sets the print quality preset id.
        /// </summary>
        /// <value>The print quality preset id.</value>
        public int? PrintQualityPresetId { get; set; }

        /// <summary>
        /// Gets or sets the HP GL preset id.
        /// </summary>
        /// <value>The HP GL preset id.</value>
        public int? HpglPresetId { get; set; }

        /// <summary>
        /// Gets or sets the post script preset id.
        /// </summary>
        /// <value>The post script preset id.</value>
        public int? PostscriptPresetId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether two pages of the job shall been placed on one media.
        /// </summary>
        /// <value>True if two job pages will be placed on one media, False if not.</value>
        public bool DoTwoUp { get; set; }

        /// <summary>
        /// Gets or sets the color mode.
        /// </summary>
        /// <value>The color mode.</value>
        public ColorMode ColorMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the page shall be inverted.
        /// </summary>
        /// <value>True if the page shall be inverted, False if not.</value>
        public bool DoInvert { get; set; }

        /// <summary>
        /// Gets or sets the brightness adjustment.
        /// </summary>
        /// <value>The brightness adjustment.</value>
        public double Brightness { get; set; }

        /// <summary>
        /// Gets or sets the gamma blue yellow adjustment.
        /// </summary>
        /// <value>The gamma blue yellow adjustment.</value>
        public double GammaBlueYellow { get; set; }

        /// <summary>
        /// Gets or sets the gamma green red adjustment.
        /// </summary>
        /// <value>The gamma green red adjustment.</value>
        public double GammaGreenRed { get; set; }
    }
}
