namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Product data of a device.
    /// </summary>
    public class LantavoHardwareProductInfo
    {
        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the product manufacturer.
        /// </summary>
        public string ProductManufacturer { get; set; }

        /// <summary>
        /// Gets or sets the product vendor.
        /// </summary>
        public string ProductVendor { get; set; }

        /// <summary>
        /// Gets or sets the product version.
        /// </summary>
        public string ProductVersion { get; set; }
    }
}
