namespace DORRELOR.BoundaryContracts.PrintService
{
    /// <summary>
    /// Combines multiple properties for <see cref="IPrintService.CancelPrintJobAsync"/>.
    /// </summary>
    public class JobCancelTuple
    {
        /// <summary>
        /// Gets or sets the job identifier.
        /// </summary>
        public string JobIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the type of the cancel operation.
        /// </summary>
        public CancelType CancelType { get; set; }
    }
}
