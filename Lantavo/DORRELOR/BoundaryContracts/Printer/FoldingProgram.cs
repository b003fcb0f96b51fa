namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the short information of a specific folding program
    /// </summary>
    public class FoldingProgram {
        /// <summary>
        /// Gets or sets the number representing the folding program
        /// </summary>
        /// <value>The number representing the folding program</value>
        public int Number { get; set; }
        /// <summary>
        /// Gets or sets the display name of the folding program
        /// </summary>
        /// <value>The display name of the folding program</value>
        public string DisplayName { get; set; }
    }
}
