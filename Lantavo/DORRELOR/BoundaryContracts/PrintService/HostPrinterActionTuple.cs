namespace DORRELOR.BoundaryContracts.PrintService
{
    using DORRELOR.BoundaryContracts.Printer;

    /// <summary>
    /// Combines two objects.
    /// </summary>
    public class HostPrinterActionTuple
    {
        /// <summary>
        /// Gets or sets the Open API execute function.
        /// </summary>
        public OpenApiExecuteFunction ExecuteFunction { get; set; }

        /// <summary>
        /// Gets or sets the additional parameter.
        /// </summary>
        public int AdditionalParameter { get; set; }
    }
}
