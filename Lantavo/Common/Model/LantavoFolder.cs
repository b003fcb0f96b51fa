namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The folder (finishing device) of a printer.
    /// </summary>
    public class LantavoFolder
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoFolder()
        {
            ProductInfo = new LantavoHardwareProductInfo();
            Firmware = new LantavoFirmwareInfo();
            MinimumSize = new LantavoSizeTuple();
            MaximumSize = new LantavoSizeTuple();
            Info = new LantavoFolderInfo();
            Installed = new LantavoInstalledInfo();
            State = new LantavoFinishingDeviceState();
        }

        /// <summary>
        /// Gets or sets the product info.
        /// </summary>
        public LantavoHardwareProductInfo ProductInfo { get; set; }

        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        public LantavoFirmwareInfo Firmware { get; set; }

        /// <summary>
        /// Gets or sets the minimum size.
        /// </summary>
        public LantavoSizeTuple MinimumSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum size.
        /// </summary>
        public LantavoSizeTuple MaximumSize { get; set; }

        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        public LantavoFolderInfo Info { get; set; }

        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public LantavoInstalledInfo Installed { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoFinishingDeviceState State { get; set; }

        /// <summary>
        /// Gets or sets the index of the exit tray the folder delivers to.
        /// </summary>
        public int ExitTray { get; set; }
    }
}
