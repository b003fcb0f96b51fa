namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Icon shown for a scanner.
    /// </summary>
    public enum LantavoScannerIconKey
    {
        Default
    }
}
