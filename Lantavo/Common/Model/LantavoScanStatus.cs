namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Whether a scan was made on the scanner or is an offline (file) scan.
    /// </summary>
    public enum LantavoScanStatus
    {
        Online,
        Offline
    }
}
