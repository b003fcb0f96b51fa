namespace DORRELOR.BoundaryContracts.Printer
{
    /// <summary>
    /// The current api host stacker information.
    /// </summary>
    public class CurrentStackerInfo
    {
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

        /// <summary>Gets or sets the stackers occurred error states.</summary>
        public FinishingDeviceErrors StackerErrors { get; set; }

        /// <summary>Gets or sets the desired paper delivery orientation per the active stacker profile.</summary>
        public PageDeliveryOrientation Orientation { get; set; }

        /// <summary>Gets or sets the desired paper delivery order per the active stacker profile.</summary>
        public PageDeliveryOrder Order { get; set; }

        /// <summary>Gets or sets the stacker physical capacity, in sheets.</summary>
        public uint Capacity { get; set; }

        /// <summary>
        /// Gets or sets the amount of output sheets currently in the stacker bins, in sheets.<para/>
        /// If the value is 0x00000000 is then undefined (Not available).
        /// </summary>
        public uint Level { get; set; }
    }
}
