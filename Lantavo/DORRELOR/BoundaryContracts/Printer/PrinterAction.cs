namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a specific printer action
    /// </summary>
    public class PrinterAction {
        /// <summary>
        /// Gets or sets the function to call
        /// </summary>
        /// <value>The function to call</value>
        public OpenApiExecuteFunction Function { get; set; }
        /// <summary>
        /// Gets or sets any additional parameters
        /// </summary>
        /// <value>The additional parameters</value>
        public int AdditionalParameter { get; set; }
    }
}
