using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Container for print quality job settings.
    /// </summary>
    public class PrintQualityJobSettings {
        /// <summary>
        /// Gets or sets the color mode.
        /// </summary>
        /// <value>The color mode.</value>
        public ColorMode ColorMode { get; set; }

        /// <summary>
        /// Gets or sets the color management color space.
        /// </summary>
        /// <value>The color management color space.</value>
        public ColorManagementColorSpace ColorManagementColorSpace { get; set; }

        /// <summary>
        /// Gets or sets the print mode tag identifier.
        /// </summary>
        /// <value>The print mode tag identifier.</value>
        public int PrintModeTagId { get; set; }

        /// <summary>
        /// Gets the filter chain gray.
        /// </summary>
        /// <value>The filter chain gray.</value>
        public FilterChain FilterChainGray { get; set; } = new FilterChain();

        /// <summary>
        /// Gets the filter chain black.
        /// </summary>
        /// <value>The filter chain black.</value>
        public FilterChain FilterChainBlack { get; set; } = new FilterChain();

        /// <summary>
        /// Gets the filter chain rgb.
        /// </summary>
        /// <value>The filter chain rgb.</value>
        public FilterChain FilterChainRgb { get; set; } = new FilterChain();

        /// <summary>
        /// Gets the filter chain cmyk.
        /// </summary>
        /// <value>The filter chain cmyk.</value>
        public FilterChain FilterChainCmyk { get; set; } = new FilterChain();

        /// <summary>
        /// Gets the filter chain lab.
        /// </summary>
        /// <value>The filter chain lab.</value>
        public FilterChain FilterChainLab { get; set; } = new FilterChain();

        /// <summary>
        /// Gets the icc setting.
        /// </summary>
        /// <value>The icc setting.</value>
        public IccSetting IccSetting { get; set; } = new IccSetting();
    }
}
