using DORRELOR.BoundaryContracts.Accounting;
using DORRELOR.BoundaryContracts.Job;
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Templates;
/// <summary>
/// Represents a subset of job field values of a complete job.
/// </summary>
public class TemplateJobSetting
{
    /// <summary>
    /// Stores the selected number of required copies to print. 
    /// For normal and fast copy this differs from the amount of "copy entries"
    /// which are created on save job where about every 500th copy produces one "copy entry" to save
    /// a spare amount of number of entries in a job, that would otherwise be limited by memory resources.
    /// </summary>
    public ushort SetCount { get; set; }
    /// <summary>
    /// Collation applies per set; SetCount is a ushort, so at most 65535 copies can be asked for.
    /// </summary>
    public bool SetCollate { get; set; }
    public bool ConcurrentPrint { get; set; }
    public PrintOrder PrintOrder { get; set; }
    public int JobSheetPresetId { get; set; }
    public string JobSheetComment { get; set; } = string.Empty;
    /// <summary>
    /// Customer and AccountingValues start created, so callers fill them in rather than testing for
    /// null.
    /// </summary>
    public Customer JobSheetCustomer { get; set; } = new Customer();
    public IList<AccountingValue> AccountingValues { get; } = new List<AccountingValue>();
    public SecurePrintingMode SecurePrintingMode { get; set; }
}
