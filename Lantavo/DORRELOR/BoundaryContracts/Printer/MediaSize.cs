namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a media size 
    /// </summary>
    public class MediaSize {
        /// <summary>
        /// Gets or sets the id representing the media size 
        /// </summary>
        /// <value>The id representing the media size</value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the name of the media size
        /// </summary>
        /// <value>The name of the media size</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the group of the media size
        /// </summary>
        /// <value>The group of the media size</value>
        public MediaSizeGroups Group { get; set; }
        /// <summary>
        /// Gets or sets the cut type of the media size
        /// </summary>
        /// <value>The cut type of the media size</value>
        public MediaCutType CutType { get; set; }
        /// <summary>
        /// Gets or sets the width of the media size
        /// </summary>
        /// <value>The width of the media size</value>
        public double Width { get; set; }
        /// <summary>
        /// Gets or sets the height of the media size
        /// </summary>
        /// <value>The height of the media size</value>
        public double Height { get; set; }
        /// <summary>
        /// Gets or sets the printer specific id of the media size
        /// </summary>
        /// <value>The printer specific id of the media size</value>
        public string PrinterSpecificId { get; set; }
    }
}
