namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Kind of device a scanner description stands for.
    /// </summary>
    public enum LantavoDorrelorStiDeviceType
    {
        DemoScanner,
        K121,
        K129
    }
}
