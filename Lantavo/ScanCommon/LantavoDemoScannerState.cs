namespace De.Lantavo.ScanCommon
{
    /// <summary>
    /// States of the simulated page in the demo scanner.
    /// </summary>
    public enum LantavoDemoScannerState
    {
        NotInitialized,
        NoDocumentLoaded,
        DocumentLoaded,
        DataAvailable,
        Error
    }
}
