namespace De.Lantavo.Scanner
{
    /// <summary>
    /// States of a scan in the scan service, from Idle through Preparing and Scanning to Scanned or ErrorOccurred.
    /// </summary>
    public enum LantavoScanState
    {
        Idle,
        Preparing,
        Scanning,
        Scanned,
        ErrorOccurred
    }
}
