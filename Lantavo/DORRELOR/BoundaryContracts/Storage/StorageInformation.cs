namespace DORRELOR.BoundaryContracts.Storage;

/// <summary>
/// Represents the current storage state (jobs count and size)
/// </summary>
public class StorageInformation
{
    /// <summary>
    /// Over-quota state is a flag here, reported next to job count and total size; TotalFileSize is
    /// a long so large totals do not overflow.
    /// </summary>
    public bool IsOverQuota { get; set; }
    public int NumberOfJobs { get; set; }
    public long TotalFileSize { get; set; }
}
