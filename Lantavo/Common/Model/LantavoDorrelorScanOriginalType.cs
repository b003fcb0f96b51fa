namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Original type the user chose for a scan.
    /// </summary>
    public enum LantavoDorrelorScanOriginalType
    {
        Text,
        Bitonal,
        Grayscale,
        Handdrawn
    }
}
