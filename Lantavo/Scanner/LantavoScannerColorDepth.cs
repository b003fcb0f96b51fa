namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Colour depths a scanner supports.
    /// </summary>
    public enum LantavoScannerColorDepth
    {
        None = 0,
        BlackWhite = 1,
        Gray = 2,
        Color = 4
    }
}
