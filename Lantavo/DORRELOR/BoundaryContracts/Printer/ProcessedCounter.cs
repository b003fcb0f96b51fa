namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a processed counter
    /// </summary>
    public class ProcessedCounter {
        /// <summary>
        /// Gets or sets the type
        /// </summary>
        /// <value>The type</value>
        public CounterType Type { get; set; }
        /// <summary>
        /// Gets or sets the value
        /// </summary>
        /// <value>The value</value>
        public long Value { get; set; }
        /// <summary>
        /// Gets or sets the unit
        /// </summary>
        /// <value>The unit</value>
        public CounterUnit Unit { get; set; }
    }
}
