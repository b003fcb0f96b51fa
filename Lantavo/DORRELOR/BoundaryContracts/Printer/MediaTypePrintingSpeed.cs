namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a speed limit associated to a specific media type
    /// </summary>
    public class MediaTypePrintingSpeed {
        /// <summary>
        /// Gets or sets the id of the media type
        /// </summary>
        /// <value>The id of the media type</value>
        public int MediaType { get; set; }
        /// <summary>
        /// Gets or sets the monochrome speed
        /// </summary>
        /// <value>The monochrome speed</value>
        public int MonoSpeed { get; set; }
        /// <summary>
        /// Gets or sets the color speed
        /// </summary>
        /// <value>The color speed</value>
        public int ColorSpeed { get; set; }
    }
}
