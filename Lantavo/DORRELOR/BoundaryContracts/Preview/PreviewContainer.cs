using DORRELOR.BoundaryContracts.GraphicEngines;
using System;
using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Preview {
    /// <summary>
    ///     This container object holds all the information that a jobpreview needs to display the correct
    ///     parts of the jobpreview.
    /// </summary>
    ///
    /// <remarks>
    ///     This is needed because preview in the process control is work in progress, and there are many
    ///     invalid propertie which complicate the load-speed. Preview should only uses this container object.
    /// </remarks>
    public class PreviewContainer {
        /// <summary>
        ///     Gets or sets the size of the original picture.
        /// </summary>
        /// <value>The size of the original picture.</value>
        public PixelSize OriginalPixelSize { get; set; } = new PixelSize();
        /// <summary>
        ///     This is the target-size, calculated from the original picture, then corrected because of
        ///     the papersource width
        ///
        ///     - Rotation
        /// </summary>
        /// <value>The size of the target.</value>
        public PixelSize TargetSize { get; set; } = new PixelSize();
        /// <summary>
        ///     Gets or sets the relative aoi rectangle.
        /// </summary>
        /// <value>The rectangle.</value>
        public RelativeRectangle RelativeAoiRectangle { get; set; }
        /// <summary>
        ///     Gets or sets the ratio from the original render result to the target size
        ///     Default: 1.0
        /// </summary>
        /// <value>
        ///     &lt; 1.0 Small display
        ///     = 1.0 Original size of the first preview image
        ///     &gt; 1.0 Larger display
        /// </value>
        [Range(0.000001, double.MaxValue, ErrorMessage = "PreviewContainer/OriginalSizeToTargetSizeRatio Value should be at least greater than 0")]
        public double OriginalSizeToTargetSizeRatio { get; set; }

        #region Preview display modes

        /// <summary>
        ///     Gets or sets a value indicating whether [gamut warning].
        /// </summary>
        /// <value><c>true</c> if [gamut warning]; otherwise, <c>false</c>.</value>
        public bool GamutWarning { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [soft proof].
        /// </summary>
        /// <value><c>true</c> if [soft proof]; otherwise, <c>false</c>.</value>
        public bool SoftProof { get; set; }
        /// <summary>
        ///     Gets or sets the currently used printer's icc profile.
        /// </summary>
        /// <value>
        ///     The currently used printer's icc profile.
        /// </value>
        public string CurrentPrinterIcc { get; set; }

        #endregion
    }
}
