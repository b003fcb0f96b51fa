namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Scan speed; only Slow slows the scanner down.
    /// </summary>
    public enum LantavoScanSpeed
    {
        Standard,
        Fast,
        Slow
    }
}
