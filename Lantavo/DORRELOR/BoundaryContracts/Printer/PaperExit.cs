namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the state and location of a specific paper exit
    /// </summary>
    public class PaperExit {
        /// <summary>
        /// Gets or sets the index of the exit tray
        /// </summary>
        /// <value>The index of the exit tray</value>
        public int Index { get; set; }
        /// <summary>
        /// Gets or sets the location of the exit tray
        /// </summary>
        /// <value>Location of the exit tray</value>
        public ExitTrayLocations Location { get; set; }
        /// <summary>
        /// Gets or sets the errors of the exit tray
        /// </summary>
        /// <value>The errors of the exit tray</value>
        public ExitTrayErrors Errors { get; set; }
    }
}
