/*
 * Data-contract snapshot of a scanner's hardware, document and button states plus its firmware
 * version and serial number, with a one-line text form for logging.
 */
using System.Runtime.Serialization;

namespace De.Lantavo.Scanner
{
    [DataContract]
    public class LantavoScannerStatus
    {
        [DataMember]
        public LantavoScannerHardwareState HardwareStatus
        {
            get;
            set;
        }
        [DataMember]
        public LantavoScannerDocumentState DocumentStatus
        {
            get;
            set;
        }
        [DataMember]
        public LantavoScannerButtonState ButtonStatus
        {
            get;
            set;
        }
        [DataMember]
        public string FirmwareVersion
        {
            get;
            set;
        }
        [DataMember]
        public string SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Sets every state to Unknown and both strings to "?", so a status that was never filled
        /// in still reads clearly. The data contract serializer does not run constructors, so
        /// deserialized instances do not get these defaults.
        /// </summary>
        public LantavoScannerStatus()
            : base()
        {
            this.HardwareStatus = LantavoScannerHardwareState.Unknown;
            this.DocumentStatus = LantavoScannerDocumentState.Unknown;
            this.ButtonStatus = LantavoScannerButtonState.Unknown;
            this.FirmwareVersion = "?";
            this.SerialNumber = "?";
        }

        public override string ToString()
        {
            // Invariant culture keeps the text the same under any machine locale; the two strings
            // are quoted so that empty or padded values stay visible.
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "HardwareStatus={0} / DocumentStatus={1} / ButtonStatus={2}, FirmwareVersion=\"{3}\", SerialNumber=\"{4}\"", this.HardwareStatus, this.DocumentStatus, this.ButtonStatus, this.FirmwareVersion, this.SerialNumber);
            return text;
        }
    }
}
