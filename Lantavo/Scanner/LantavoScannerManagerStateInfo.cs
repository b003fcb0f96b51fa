namespace De.Lantavo.Scanner
{
    /// <summary>
    /// The state the scanner manager last reported for its device.
    /// </summary>
    public class LantavoScannerManagerStateInfo
    {
        public LantavoScannerManagerState ScannerDeviceState { get; set; } = LantavoScannerManagerState.NoScannerSelected;
    }
}
