using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Container for file format output settings.
    /// </summary>
    public class FileFormatOutputPresetSettings {
        /// <summary>
        /// Gets or sets the type of the image data.
        /// </summary>
        /// <value>The type of the image data.</value>
        public ImageDataOutputFormat ImageDataFormat { get; set; }

        /// <summary>
        /// Gets or sets the file output compression setting for mono jobs.
        /// </summary>
        /// <value>The file output compression setting.</value>
        public FileFormatOutputCompressionPreset FileCompressionMono { get; set; } = new FileFormatOutputCompressionPreset();

        /// <summary>
        /// Gets or sets the file output compression setting for gray jobs.
        /// </summary>
        /// <value>The file output compression setting.</value>
        public FileFormatOutputCompressionPreset FileCompressionGray { get; set; } = new FileFormatOutputCompressionPreset();

        /// <summary>
        /// Gets or sets the file output compression setting for color jobs.
        /// </summary>
        /// <value>The file output compression setting.</value>
        public FileFormatOutputCompressionPreset FileCompressionColor { get; set; } = new FileFormatOutputCompressionPreset();

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public StringValueConfirmOnSubmission Title { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the author.
        /// </summary>
        /// <value>The author.</value>
        public StringValueConfirmOnSubmission Author { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the subject.
        /// </summary>
        /// <value>The subject.</value>
        public StringValueConfirmOnSubmission Subject { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the keywords.
        /// </summary>
        /// <value>The keywords.</value>
        public StringValueConfirmOnSubmission Keywords { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the owner password.
        /// </summary>
        /// <value>The owner password.</value>
        public StringValueConfirmOnSubmission OwnerPassword { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the user password.
        /// </summary>
        /// <value>The user password.</value>
        public StringValueConfirmOnSubmission UserPassword { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public StringValueConfirmOnSubmission Comment { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the copyright.
        /// </summary>
        /// <value>The copyright.</value>
        public StringValueConfirmOnSubmission Copyright { get; set; } = new StringValueConfirmOnSubmission();

        /// <summary>
        /// Gets the allow printing.
        /// </summary>
        /// <value>The allow printing.</value>
        public BooleanValueConfirmOnSubmission AllowPrinting { get; set; } = new BooleanValueConfirmOnSubmission();

        /// <summary>
        /// Gets the allow modification.
        /// </summary>
        /// <value>The allow modification.</value>
        public BooleanValueConfirmOnSubmission AllowModification { get; set; } = new BooleanValueConfirmOnSubmission();

        /// <summary>
        /// Gets the allow annotation signature.
        /// </summary>
        /// <value>The allow annotation signature.</value>
        public BooleanValueConfirmOnSubmission AllowAnnotationsSignatures { get; set; } = new BooleanValueConfirmOnSubmission();

        /// <summary>
        /// Gets the allow graphic extraction.
        /// </summary>
        /// <value>The allow graphic extraction.</value>
        public BooleanValueConfirmOnSubmission AllowGraphicExtraction { get; set; } = new BooleanValueConfirmOnSubmission();
    }
}
