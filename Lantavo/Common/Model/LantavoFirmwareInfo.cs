namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Firmware of a device.
    /// </summary>
    public class LantavoFirmwareInfo
    {
        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        public string FirmwareVersion { get; set; }
    }
}
