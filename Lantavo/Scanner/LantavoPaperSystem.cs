namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Paper system whose widths a detected document width is snapped to; Original keeps the width as detected.
    /// </summary>
    public enum LantavoPaperSystem
    {
        Original,
        A3,
        A4,
        A5,
        A6R,
        Bs4,
        Bs5,
        A3Plus,
        Invoice,
        Card
    }
}
