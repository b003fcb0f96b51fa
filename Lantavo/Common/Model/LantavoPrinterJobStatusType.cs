namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// State of a printed page (print task) in the printer.
    /// </summary>
    public enum LantavoPrinterJobStatusType
    {
        Pending,
        Held,
        Processing,
        ProcessedAndPrinting,
        Finishing,
        Completed,
        Stopped,
        Canceling,
        Aborted,
    }
}
