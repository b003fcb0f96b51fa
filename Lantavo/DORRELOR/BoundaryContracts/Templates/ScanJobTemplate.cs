using System.Collections.Generic;
using DORRELOR.BoundaryContracts.Job;

namespace DORRELOR.BoundaryContracts.Templates;

/// <summary>
/// Represents a scan only template for use on copy and scan screens.
/// </summary>
public class ScanJobTemplate
{
    /// <summary>
    /// Id is a long, matching JobTemplateSubset.Id, so the same value can reference either.
    /// </summary>
    public long Id { get; set; }
    /// <summary>
    /// DisplayName for buttons on the operation panel.
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;
    /// <summary>
    /// # of Copies as "value" in the entry, other selected settings gets set on the template instance.
    /// </summary>
    public IList<AccountingValue> AccountingValues { get; } = new List<AccountingValue>();
    /// <summary>
    /// Scan settings that are recallable in the jobDefinition.
    /// </summary>
    public TemplateScanSettings ScanSetting { get; set; } = new TemplateScanSettings();
    /// <summary>
    /// Privacy flag like JobTemplateSubset.IsPrivate; the scan settings start as a new instance,
    /// never null.
    /// </summary>
    public bool IsPrivate { get; set; }
}
