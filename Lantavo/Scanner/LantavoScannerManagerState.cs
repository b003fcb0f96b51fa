namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Device states the scanner manager reports while it polls the active scanner.
    /// </summary>
    public enum LantavoScannerManagerState
    {
        NoScannerSelected,
        ScannerReady,
        NoDocumentReady,
        DocumentReady,
        BusyScanning,
        BusyPaperEjecting,
        BusyStopping,
        SheetOpeningFault
    }
}
