namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Original (document) format written to the scanner.
    /// </summary>
    public enum LantavoDorrelorOriginalFormat
    {
        Iso,
        Ansi,
        Synchro,
        Joint,
        Pinned,
        ReferenceEdge
    }
}
