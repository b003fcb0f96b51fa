namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Document state of the scanner as the scan service reports it.
    /// </summary>
    public enum LantavoScannerDocumentState
    {
        Unknown,
        NoDocument,
        DetectionArea,
        SkippedNoFormatFound
    }
}
