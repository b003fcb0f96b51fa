namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a toner cartridge
    /// </summary>
    public class Toner {
        /// <summary>
        /// Gets or sets the color of the toner cartridge
        /// </summary>
        /// <value>The color of the toner cartridge</value>
        public ColorantColor Color { get; set; }
        /// <summary>
        /// Gets or sets the errors of the toner cartridge
        /// </summary>
        /// <value>The errors of the toner cartridge</value>
        public CartridgeErrors Errors { get; set; }
        /// <summary>
        /// Gets or sets the warnings of the toner cartridge
        /// </summary>
        /// <value>The warnings of the toner cartridge</value>
        public CartridgeWarnings Warnings { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the toner cartridge has level
        /// </summary>
        /// <value><c>true</c> if this instance has level; otherwise, <c>false</c></value>
        public bool HasLevel { get; set; }
        /// <summary>
        /// Gets or sets the level of the Toner cartridge in percent
        /// </summary>
        /// <value>The level of the Toner cartridge in percent</value>
        public double Level { get; set; }
    }
}
