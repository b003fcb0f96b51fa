namespace DORRELOR.BoundaryContracts.Settings
{
    /// <summary>
    ///     Properties for <see cref="IPrinterSettingsService.GetWindowsPrinterSettingsAsync" />.
    /// </summary>
    public class WindowsPrinterSetting
    {
        /// <summary>
        ///     Gets or sets the Windows printer driver port number.
        /// </summary>
        public int? WindowsPrinterDriverPortNumber { get; set; }

        /// <summary>
        ///     Gets or sets the LPR printer driver port number.
        /// </summary>
        public int? LprPrinterDriverPortNumber { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Postscript is enabled.
        /// </summary>
        public bool PostscriptEnabled { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether multiple print requests is allowed.
        /// </summary>
        public bool MultipleRequestsAllowed { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether no accounting is performed from Windows.
        /// </summary>
        public bool NoRequiredAccountingFromWindows { get; set; }
    }
}
