namespace DORRELOR.BoundaryContracts.Presets;

/// <summary>
/// Separator sheet that is sent to an external queue rather than to a local print output.
/// </summary>
public class SheetSettingExternal
{
    public bool IsActive { get; set; }

    public JobSheetSubjects Subjects { get; set; }

    public int PageSizeId { get; set; }

    /// <summary>
    /// Will be set at place of PrintingId within Sheet Config. ONLY used for print output
    /// </summary>
    public int? MailboxId { get; set; }

    /// <summary>
    /// Printer, queue and user are plain strings and are not validated here.
    /// </summary>
    public string PrinterIp { get; set; }

    public string QueueName { get; set; }

    public string UserName { get; set; }
}
