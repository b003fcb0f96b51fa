namespace DORRELOR.BoundaryContracts.Storage;

/// <summary>
/// One entry per stored page file; MediaId is nullable like the job-level MediaId.
/// </summary>
public class StoredJobPageEntry
{
    /// <summary>
    /// The filename that is stored for the job.
    /// </summary>
    public string FileName { get; set; } = string.Empty;

    public uint PageNumber { get; set; }

    public long? MediaId { get; set; }

    /// <summary>
    /// PrintedCopies is tracked against TotalCopies; both are ints and start at zero.
    /// </summary>
    public int TotalCopies { get; set; }
    public int PrintedCopies { get; set; }
}
