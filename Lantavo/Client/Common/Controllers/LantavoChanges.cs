namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The kinds of change the server announces to its clients.
    /// </summary>
    public enum LantavoChanges
    {
        ScannerDefinition,
        ScanCounter,
        ScannerInformation
    }
}
