using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Value object that determines how a file should be compressed when saving to disk.
    /// </summary>
    public class FileFormatOutputCompressionPreset {
        /// <summary>
        /// Compression method
        /// </summary>
        /// <value>the type of method used to compress the file</value>
        public FileCompressionMethod Method { get; set; }

        /// <summary>
        /// A method dependent value
        /// </summary>
        /// <value>the method dependent value.</value>
        public int? Value { get; set; }

        /// <summary>
        /// Contains true if the current settings should be confirmed before the job will be printed.
        /// </summary>
        /// <value><c>true</c> if setting shal be confirmed; otherwise, <c>false</c>.</value>
        public bool ConfirmOnSubmission { get; set; }
    }
}
