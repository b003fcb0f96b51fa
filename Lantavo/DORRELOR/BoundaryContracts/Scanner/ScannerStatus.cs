namespace DORRELOR.BoundaryContracts.Scanner
{
    /// <summary>
    ///     Contains properties which represents the scanner device status.
    ///     If something is default or null, it should be ignored
    /// </summary>
    public class ScannerStatus
    {
        /// <summary>
        ///     Gets or sets device error information.
        /// </summary>
        public ScannerErrors Errors { get; set; }

        /// <summary>
        ///     Gets or sets device operational state.
        /// </summary>
        public ScannerActivities Activities { get; set; }
    }
}
