/*
 * Holds three state values and compares them field by field: ValueEquals is false for null and
 * true only when all three values match. Equals is not overridden, so it still compares
 * references.
 */
namespace De.Lantavo.Scanner
{
    /// <summary>
    /// The scanner's hardware, document and button state together.
    /// </summary>
    public class LantavoScannerStateInfo
    {
        public LantavoScannerHardwareState HardwareStatus { get; set; }

        public LantavoScannerDocumentState DocumentStatus { get; set; }

        public LantavoScannerButtonState ButtonStatus { get; set; }

        public bool ValueEquals(LantavoScannerStateInfo other)
        {
            return other != null
                && HardwareStatus == other.HardwareStatus
                && DocumentStatus == other.DocumentStatus
                && ButtonStatus == other.ButtonStatus;
        }
    }
}
