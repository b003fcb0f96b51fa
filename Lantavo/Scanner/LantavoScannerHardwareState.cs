namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Hardware state of the scanner as the scan service reports it.
    /// </summary>
    public enum LantavoScannerHardwareState
    {
        Unknown,
        Shutdown,
        Open,
        Busy,
        HardReady,
        AutomaticProcessing,
        Error,
        Jam
    }
}
