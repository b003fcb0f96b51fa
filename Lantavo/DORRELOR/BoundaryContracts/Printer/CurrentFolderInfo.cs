namespace DORRELOR.BoundaryContracts.Printer
{
    using System.Collections.ObjectModel;
    using DORRELOR.BoundaryContracts.Common;

    /// <summary>
    /// The current api host folder information
    /// </summary>
    public class CurrentFolderInfo
    {
        /// <summary>Gets or sets the folder options.</summary>
        public FolderOptions FolderOptions { get; set; }

        /// <summary>Gets or sets the name of the product.</summary>
        public string ProductName { get; set; }

        /// <summary>Gets or sets the version of the product.</summary>
        public string ProductVersion { get; set; }

        /// <summary>Gets or sets the product number of the product.</summary>
        public string ProductNumber { get; set; }

        /// <summary>Gets or sets the firmware version of the product.</summary>
        public string FirmwareVersion { get; set; }

        /// <summary>Gets or sets the manufacturer of the product.</summary>
        public string Manufacturer { get; set; }

        /// <summary>Gets or sets the serial number of the product.</summary>
        public string SerialNumber { get; set; }

        /// <summary>Gets or sets the folders occurred error states.</summary>
        public FinishingDeviceErrors FolderErrors { get; set; }

        /// <summary>Gets or sets the current folder operational state.</summary>
        public FinishingDeviceActivities FolderActivities { get; set; }

        /// <summary>Gets or sets the maximum speed (sheets per minute).</summary>
        public uint MaximumSpeed { get; set; }

        /// <summary>Gets or sets the number of programs supported by the product.</summary>
        public uint NumberOfPrograms { get; set; }

        /// <summary>Gets the list of <see cref="FoldingProgram"/>s supported by the product in its present configuration.</summary>
        public Collection<FoldingProgram> Programs { get; } = new ();

        /// <summary>Gets or sets the maximum print area size.</summary>
        public SizeTuple MaximumSize { get; set; } = new ();

        /// <summary>Gets or sets the minimum print area size.</summary>
        public SizeTuple MinimumSize { get; set; } = new ();
    }
}
