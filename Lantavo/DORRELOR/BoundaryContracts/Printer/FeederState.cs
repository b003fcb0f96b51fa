namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the state of a specific feeder
    /// </summary>
    public class FeederState {
        /// <summary>
        /// Gets or sets the feeder number as the index
        /// </summary>
        /// <value>The feeder number</value>
        public uint Index { get; set; }
        /// <summary>
        /// Gets or sets the type of the feeder
        /// </summary>
        /// <value>The type of the feeder</value>
        public FeederType Type { get; set; }
        /// <summary>
        /// Gets or sets the errors of the feeder
        /// </summary>
        /// <value>The errors of the feeder</value>
        public FeederErrors Errors { get; set; }
        /// <summary>
        /// Gets or sets the warnings of the feeder
        /// </summary>
        /// <value>The warnings of the feeder</value>
        public FeederWarnings Warnings { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FeederState" /> has level
        /// </summary>
        /// <value><c>true</c> if it has a level; otherwise, <c>false</c></value>
        public bool HasLevel { get; set; }
        /// <summary>
        /// Gets or sets the level
        /// </summary>
        /// <value>The level</value>
        public double Level { get; set; }
    }
}
