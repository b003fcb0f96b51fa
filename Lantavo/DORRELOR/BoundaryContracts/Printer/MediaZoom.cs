namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the media zoom values of a specific media
    /// </summary>
    public class MediaZoom {
        /// <summary>
        /// Gets or sets the identifier of the media
        /// </summary>
        /// <value>The identifier of the media</value>
        public long MediaId { get; set; }
        /// <summary>
        /// Gets or sets the horizontal (X) zoom value of the media
        /// </summary>
        /// <value>The horizontal (x) zoom value of the media</value>
        public double ZoomX { get; set; }
        /// <summary>
        /// Gets or sets the vertica (Y) zoom value of the media
        /// </summary>
        /// <value>The vertical (Y) zoom value of the media</value>
        public double ZoomY { get; set; }
    }
}
