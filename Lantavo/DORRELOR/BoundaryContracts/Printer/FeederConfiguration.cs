namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a specific feeder with specific media informations
    /// </summary>
    public class FeederConfiguration {
        /// <summary>
        /// Gets or sets the index
        /// </summary>
        /// <value>The index</value>
        public uint Index { get; set; }
        /// <summary>
        /// Gets or sets the media identifier
        /// </summary>
        /// <value>The media identifier</value>
        public long MediaId { get; set; }
        /// <summary>
        /// Gets or sets the media size identifier
        /// </summary>
        /// <value>The media size identifier</value>
        public int MediaSizeId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeederConfiguration" /> class
        /// </summary>
        public FeederConfiguration() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeederConfiguration" /> class
        /// </summary>
        /// <param name="index">The index of the feeder</param>
        /// <param name="mediaId">The media identifier of the feeder</param>
        /// <param name="mediaSizeId">The media size identifier of the feeder</param>
        public FeederConfiguration(uint index, long mediaId, int mediaSizeId) {
            // Assigns the three values in order with no range checks, so zero or any other number
            // is stored as given; the parameterless constructor stays for serializers that set
            // properties one by one after creating the object.
            Index = index;
            MediaId = mediaId;
            MediaSizeId = mediaSizeId;
        }
    }
}
