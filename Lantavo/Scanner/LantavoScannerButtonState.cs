namespace De.Lantavo.Scanner
{
    /// <summary>
    /// State of the scanner's start button.
    /// </summary>
    public enum LantavoScannerButtonState
    {
        Unknown,
        Enabled,
        NotEnabled
    }
}
