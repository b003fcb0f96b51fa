namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Activities, errors and warnings of a printer.
    /// </summary>
    public class LantavoPrinterStateBidi
    {
        /// <summary>
        /// Gets or sets the activities.
        /// </summary>
        public LantavoPrinterActivities Activities { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        public LantavoPrinterErrors Errors { get; set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        public LantavoPrinterWarnings Warnings { get; set; }
    }
}
