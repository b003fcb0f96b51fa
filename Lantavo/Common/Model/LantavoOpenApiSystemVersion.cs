namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Versions of the Open API system and its USB device.
    /// </summary>
    public class LantavoOpenApiSystemVersion
    {
        /// <summary>
        /// Gets or sets the vendor id.
        /// </summary>
        public ushort VendorId { get; set; }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        public ushort ProductId { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public ushort DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the usb release version.
        /// </summary>
        public ushort UsbReleaseVersion { get; set; }

        /// <summary>
        /// Gets or sets the usb driver version.
        /// </summary>
        public string UsbDriverVersion { get; set; }

        /// <summary>
        /// Gets or sets the service version.
        /// </summary>
        public string ServiceVersion { get; set; }

        /// <summary>
        /// Gets or sets the open api version.
        /// </summary>
        public string OpenApiVersion { get; set; }
    }
}
