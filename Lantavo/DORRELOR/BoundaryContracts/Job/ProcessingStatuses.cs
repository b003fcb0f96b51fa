namespace DORRELOR.BoundaryContracts.Job;

/// <summary>
/// As a bitmap to indicate details about the job.
/// 
/// Once the job is actually created, it should be in in one of ‘Opened’, ‘Paused’, or ‘Waiting’ state.
/// </summary>
[Flags]
public enum ProcessingStatuses
{
    /// <summary>
    /// Zero means no flag is set; HasFlag(None) is always true, so test for it by equality.
    /// </summary>
    None = 0,
    
    Opened = 1 << 0,
    Paused = 1 << 1,
    Waiting = 1 << 2,

    Scheduling = 1 << 3,
    Scheduled = 1 << 4,

    QueuedForRip = 1 << 5,
    PreparingForRip = 1 << 6,
    Ripping = 1 << 7,

    QueuedForPrint = 1 << 8,
    /// <summary>
    /// Bits are not in pipeline order: PreparingToPrint and Printing sit at 23 and 22, so never
    /// compare values numerically.
    /// </summary>
    PreparingToPrint = 1 << 23,
    Printing = 1 << 22,
    Sending = 1 << 9,
    Coasting = 1 << 10,
    CoastingNoMedia = 1 << 21,

    Folding = 1 << 11,

    Done = 1 << 12,
    Canceling = 1 << 13,
    Canceled = 1 << 14,
    Error = 1 << 15,
    WasIntermediate = 1 << 16,
    DoNotPrint = 1 << 17,

    ScanProcessing = 1 << 18,
    DoNotScan = 1 << 19,
    
    Uploading = 1 << 20
}
