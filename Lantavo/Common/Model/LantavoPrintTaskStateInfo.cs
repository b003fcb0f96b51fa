namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// State of a print task (one printed page) in the printer.
    /// </summary>
    public class LantavoPrintTaskStateInfo
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public LantavoPrinterJobStatusType Status { get; set; }

        /// <summary>
        /// Creates the state of a print task.
        /// </summary>
        public LantavoPrintTaskStateInfo(LantavoPrinterJobStatusType status)
        {
            Status = status;
        }

    }
}
