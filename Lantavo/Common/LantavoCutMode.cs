namespace De.Lantavo.Common
{
    /// <summary>
    /// How the end of a scanned document is found; CutLeft also turns on automatic width detection.
    /// </summary>
    public enum LantavoCutMode
    {
        AutomaticLength,
        CutLeft
    }
}
