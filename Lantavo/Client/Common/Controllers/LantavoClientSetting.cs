namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The client's settings.
    /// </summary>
    public class LantavoClientSetting
    {
        public LantavoClientScannerSetting ScannerSetting { get; } = new LantavoClientScannerSetting();
    }
}
