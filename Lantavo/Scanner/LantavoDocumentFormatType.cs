namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Document format chosen by the user for a scan; the scan service turns it into a paper system.
    /// </summary>
    public enum LantavoDocumentFormatType
    {
        Original,
        PaperSystemA3,
        PaperSystemA4,
        PaperSystemB4,
        PaperSystemA5,
        PaperSystemB5,
        PaperSystemA6,
        PaperSystemA3Plus,
        Invoice,
        Card
    }
}
