using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents a job settings that an administrator is able to set.
    /// </summary>
    public class ExtendedJobPageSetting : JobPageSettingBase
    {
        /// <summary>
        /// Gets or sets a value indicating the image enhancement.
        /// </summary>
        /// <value>The image enhancement.</value>
        public int ImageEnhancement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the print quality settings.
        /// </summary>
        /// <value>The print quality settings.</value>
        public PrintQualityJobSettings PrintQualityJobSetting { get; set; } = new();

        /// <summary>
        /// Gets or sets a value indicating the HP GL settings.
        /// </summary>
        /// <value>The HP GL settings.</value>
        public HpglSettings HpglSetting { get; set; } = new();

        /// <summary>
        /// Gets or sets a value indicating the postscript settings.
        /// </summary>
        /// <value>The postscript settings.</value>
        public PsSettings PsSettings { get; set; } = new();

        /// <summary>
        /// Gets or sets a value indicating the presets SID for the print quality settings.
        /// </summary>
        /// <value>The presets SID for the print quality settings.</value>
        public string PrintQualityPresetUserSid { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating the presets SID for the HP GL settings.
        /// </summary>
        /// <value>The presets SID for the HP GL settings.</value>
        public string HpglPresetUserSid { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating the presets SID for the post script settings.
        /// </summary>
        /// <value>The presets SID for the post script settings.</value>
        public string PsPresetUserSid { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the nesting setting.
        /// </summary>
        /// <value>The nesting setting.</value>
        public NestingSetting NestingSetting { get; set; } = new();
    }
}
