using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for settings for a color profile.</summary>
    public class ColorProfileSettings {
        /// <summary>Gets or sets the name of the file.</summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }
        /// <summary>Gets or sets the input color management color space.</summary>
        /// <value>The input color management color space.</value>
        public ColorManagementColorSpace InputColorManagementColorSpace { get; set; }
    }
}
