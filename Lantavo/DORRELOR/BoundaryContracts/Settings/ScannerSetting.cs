namespace DORRELOR.BoundaryContracts.Settings
{
    /// <summary>
    ///     Scanner settings for Openapi.
    /// </summary>
    public class ScannerSetting
    {
        /// <summary>
        ///     Gets or sets a value indicating whether the Start button is enabled.
        /// </summary>
        public bool StartButtonEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the scan speed.
        /// </summary>
        public ScanSpeed ScanSpeed { get; set; }

        /// <summary>
        ///     Gets or sets Id of current scanner if supported.
        /// </summary>
        public int CurrentScannerId { get; set; }
    }
}
