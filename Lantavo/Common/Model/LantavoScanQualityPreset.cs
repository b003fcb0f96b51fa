namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A stored scan quality preset.
    /// </summary>
    public class LantavoScanQualityPreset
    {
        public LantavoScannerSettingMonochrome ScannerSetting { get; set; }
    }
}
