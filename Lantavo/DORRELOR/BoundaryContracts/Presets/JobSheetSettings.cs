namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Value object containing the JobSheet settings for a Printer
    /// </summary>
    public class JobSheetSettings { 

        /// <summary>
        /// Gets or sets the leading sheet.
        /// </summary>
        /// <value>The leading sheet.</value>
        public SheetSettingForPrint LeadingSheet { get; set; } = new SheetSettingForPrint();

        /// <summary>
        /// Gets or sets the trailing sheet.
        /// </summary>
        /// <value>The trailing sheet.</value>
        public SheetSettingForPrint TrailingSheet { get; set; } = new SheetSettingForPrint();

        /// <summary>
        /// Gets or sets the separator sheet.
        /// </summary>
        /// <value>The separator sheet.</value>
        public SheetSettingForPrint SeparatorSheet { get; set; } = new SheetSettingForPrint();

        /// <summary>
        /// Gets or sets the external sheet.
        /// </summary>
        /// <value>The external sheet.</value>
        public SheetSettingExternal ExternalSheet { get; set; } = new SheetSettingExternal();
    }
}
