using DORRELOR.BoundaryContracts.Job;

namespace DORRELOR.BoundaryContracts.Templates;

/// <summary>
/// Represents the minimal job information set that can be used
/// to create a new job or to provide a querying interface
/// to find a job
/// </summary>
public class JobTemplateSubset
{
    /// <summary>
    /// Carries only id, name, job type and privacy, so it can be used for queries without loading a
    /// full template.
    /// </summary>
    public long Id { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public JobType JobType { get; set; }
    public bool IsPrivate { get; set; }
}
