using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the association between a feeder and a deck
    /// </summary>
    public class FeederToDeck {
        /// <summary>
        /// Gets or sets the feeder number
        /// </summary>
        /// <value>The feeder number</value>
        public uint Feeder { get; set; }
        /// <summary>
        /// Gets or sets the deck number
        /// </summary>
        /// <value>The deck number</value>
        public uint Deck { get; set; }
        /// <summary>
        /// Gets the active width codes for the deck
        /// </summary>
        /// <value>The active width codes</value>
        public Collection<uint> ActiveWidthCodes { get; } = new Collection<uint>();
    }
}
