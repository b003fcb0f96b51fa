namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The state of a printer: its parts (feeders, cartridges, trays, folder, stacker) with their states, and what only one kind of printer has.
    /// </summary>
    public class LantavoPrinterStateInfo
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoPrinterStateInfo()
        {
            BidiState = new LantavoBidiStateInfo();
            State = new LantavoPrinterStateBidi();
            ProductInfo = new LantavoHardwareProductInfo();
            Firmware = new LantavoFirmwareInfo();
            PrinterSpecific = new LantavoPrinterStatePrinterSpecific();
            Feeders = new List<LantavoFeeder>();
            ColorantCartridges = new List<LantavoColorantCartridge>();
            WasteCartridges = new List<LantavoWasteCartridge>();
            ExtraCartridges = new List<LantavoExtraCartridge>();
            ExitTray = new List<LantavoExitTray>();
            Folder = new LantavoFolder();
            Stacker = new LantavoStacker();
            MediaSizes = new LantavoMediaSizeList();
        }

        /// <summary>
        /// Gets or sets the bidi state.
        /// </summary>
        public LantavoBidiStateInfo BidiState { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoPrinterStateBidi State { get; set; }

        /// <summary>
        /// Gets or sets the product info.
        /// </summary>
        public LantavoHardwareProductInfo ProductInfo { get; set; }

        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        public LantavoFirmwareInfo Firmware { get; set; }

        /// <summary>
        /// Gets or sets the printer specific.
        /// </summary>
        public LantavoPrinterStatePrinterSpecific PrinterSpecific { get; set; }

        /// <summary>
        /// Gets or sets the feeders.
        /// </summary>
        public List<LantavoFeeder> Feeders { get; set; }

        /// <summary>
        /// Gets or sets the colorant cartridges.
        /// </summary>
        public List<LantavoColorantCartridge> ColorantCartridges { get; set; }

        /// <summary>
        /// Gets or sets the waste cartridges.
        /// </summary>
        public List<LantavoWasteCartridge> WasteCartridges { get; set; }

        /// <summary>
        /// Gets or sets the extra cartridges.
        /// </summary>
        public List<LantavoExtraCartridge> ExtraCartridges { get; set; }

        /// <summary>
        /// Gets or sets the exit tray.
        /// </summary>
        public List<LantavoExitTray> ExitTray { get; set; }

        /// <summary>
        /// Gets or sets the folder.
        /// </summary>
        public LantavoFolder Folder { get; set; }

        /// <summary>
        /// Gets or sets the stacker.
        /// </summary>
        public LantavoStacker Stacker { get; set; }

        /// <summary>
        /// Gets or sets the media sizes.
        /// </summary>
        public LantavoMediaSizeList MediaSizes { get; set; }

        /// <summary>
        /// Tells whether the printer has a folder installed.
        /// </summary>
        public bool HasFolderInstalled()
        {
            return Folder != null && Folder.Installed.Installed;
        }

    }
}
