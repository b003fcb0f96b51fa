namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a media slot and a media type associated to it
    /// </summary>
    public class MediaSlot {
        /// <summary>
        /// Gets or sets the media type Id attached to the slot
        /// </summary>
        /// <value>The media type Id attached to the slot</value>
        public int MediaTypeId { get; set; }
        /// <summary>
        /// Gets or sets the slot id
        /// </summary>
        /// <value>The slot id</value>
        public ushort Slot { get; set; }
    }
}
