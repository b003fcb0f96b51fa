namespace DORRELOR.BoundaryContracts.Job;

/// <summary>
/// As bitmap to indicate the nature of the event blocking the job from printing.
/// </summary>
[Flags]
public enum WaitingReasons
{
    /// <summary>
    /// No zero member exists, so an empty set has no name and prints as 0.
    /// </summary>
    PrinterBusy = 1 << 0,
    PrinterNotAvailable = 1 << 1,
    PrinterHasError = 1 << 2,
    PrinterPaused = 1 << 3,
    PrinterInConfiguration = 1 << 4,
    RequestedMediaNotInstalled = 1 << 5,
    MediaSizeNotAvailable = 1 << 6,
    RequestedMediaAndSizeNotAvailable = 1 << 7,
    FolderNotAvailable = 1 << 8,
    MaximumSizeExceeded = 1 << 9,
    SecurityTokenRequired = 1 << 10,
    UserAuthenticationRequired = 1 << 11,
    WastageExceeded = 1 << 12,
    InsecureJob = 1 << 13
}
