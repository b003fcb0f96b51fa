namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for a font setting.</summary>
    public class FontSettings {
        /// <summary>Gets or sets the name of the file.</summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }
        /// <summary>Gets or sets the source.</summary>
        /// <value>The source.</value>
        public FontSource Source { get; set; }
    }
}
