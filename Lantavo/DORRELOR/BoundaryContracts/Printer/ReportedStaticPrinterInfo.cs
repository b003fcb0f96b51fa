using DORRELOR.BoundaryContracts.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a printer static data which will be and has been provided via spooler log log
    /// </summary>
    public class ReportedStaticPrinterInfo {
        /// <summary>
        /// Gets or sets the USB version.
        /// </summary>
        /// <value>The USB version.</value>
        public int UsbVersion { get; set; }

        /// <summary>
        /// Gets or sets the USB product id.
        /// </summary>
        /// <value>The USB product id.</value>
        public int UsbProductId { get; set; }

        /// <summary>
        /// Gets or sets the USB vendor id.
        /// </summary>
        /// <value>The USB vendor id.</value>
        public int UsbVendorId { get; set; }

        /// <summary>
        /// Gets or sets the USB release number.
        /// </summary>
        /// <value>The USB release number.</value>
        public int UsbReleaseNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this printer supports folder.
        /// </summary>
        /// <value><c>True</c> if this printer supports folder; otherwise <c>false</c></value>
        public bool CanConnectFolder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this printer supports stacker.
        /// </summary>
        /// <value><c>True</c> if this printer supports stacker; otherwise <c>false</c></value>
        public bool CanConnectStacker { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this printer has a manual feeder.
        /// </summary>
        /// <value><c>True</c> if this printer has a manual feeder; otherwise <c>false</c></value>
        public bool ManualFeederAvailable { get; set; }

        /// <summary>
        /// Gets or sets the Device Api special functions which are available on the printer.
        /// </summary>
        /// <value>The special function available.</value>
        public OpenApiSpecialFunctions SpecialFunctionAvailable { get; set; }

        /// <summary>
        /// Gets or sets the Device Api execute functions which are available on the printer.
        /// </summary>
        /// <value>The execute function available.</value>
        public OpenApiCapableExecuteFunctions ExecuteFunctionAvailable { get; set; }

        /// <summary>
        /// Gets or sets the maximum density adjustment value.
        /// </summary>
        /// <value>The density adjustment maximum.</value>
        public ushort DensityAdjustmentMaximum { get; set; }

        /// <summary>
        /// Gets or sets the maximum image enhancement value.
        /// </summary>
        /// <value>The image enhancement maximum.</value>
        public ushort ImageEnhancementMaximum { get; set; }

        /// <summary>
        /// Gets or sets the maximum print density value.
        /// </summary>
        /// <value>The print density maximum.</value>
        public ushort PrintDensityMaximum { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of media slots.
        /// </summary>
        /// <value>The maximum number of slots.</value>
        public short MaximumMediaSlotNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this printer is a color printer or not.
        /// </summary>
        /// <value><c>True</c> if this printer is a color printer or not; otherwise <c>false</c></value>
        public bool IsColorPrinter { get; set; }

        /// <summary>
        /// Gets or sets the type of the exit trays which are available on this printer
        /// </summary>
        /// <value>The type of the exit trays</value>
        public ExitTrayLocations ExitTrays { get; set; }

        /// <summary>
        /// Gets or sets an indication on which features are supported by a printer
        /// </summary>
        /// <value>An indication on which features are supported by a printer</value>
        public OpenApiCapableCounters SupportedCounters { get; set; }

        /// <summary>
        /// Gets or sets the number of paper decks associated to the printer
        /// </summary>
        /// <value>The number of paper decks associated to the printer</value>
        public short NumberOfPaperDeck { get; set; }

        /// <summary>
        /// Gets or sets the name of the printer manager
        /// </summary>
        /// <value>The manager name</value>
        public string ProductVendor { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the printer
        /// </summary>
        /// <value>The printer name</value>
        public string ProductName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the manufacturer name of the printer
        /// </summary>
        /// <value>The manufacturer name</value>
        public string ProductManufacturer { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets serial number of the printer
        /// </summary>
        /// <value>The serial number</value>
        public string SerialNumber { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the firmware version of the printer
        /// </summary>
        /// <value>the firmware version</value>
        public string FirmwareVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the hardware version of the printer
        /// </summary>
        /// <value>The hardware version</value>
        public string HardwareVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the version of the Api which can talk to the printer
        /// </summary>
        /// <value>The Api version</value>
        public string InterfaceVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the version of the Api
        /// </summary>
        /// <value>The version of the api</value>
        public string ApiVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the version of the Api service
        /// </summary>
        /// <value>The Api version</value>
        public string ServiceVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the version of the usb driver
        /// </summary>
        /// <value>The version of the usb driver</value>
        public string UsbDriverVersion { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the range of head joint values
        /// </summary>
        /// <value>The range of head joint values</value>
        public IntegerShortRange PrintHeadJointRange { get; set; } = new IntegerShortRange();

        /// <summary>
        /// Gets or sets the range of horizontal print positions
        /// </summary>
        /// <value>The range of horizontal print positions</value>
        public IntegerShortRange HorizontalPrintPositionRange { get; set; } = new IntegerShortRange();

        /// <summary>
        /// Gets or sets the maximum possible output size of the printer
        /// </summary>
        /// <value>The maximum possible output size</value>
        public SizeTuple MaximumSize { get; set; } = new SizeTuple();

        /// <summary>
        /// Gets or sets a list of available width codes associated to each printer feeder which has been reported by the printer
        /// </summary>
        /// <value>A list of available width codes associated to each printer feeder which has been reported by the printer</value>
        public Dictionary<ushort, Collection<uint>> ActiveWidthCodesByFeeder { get; } = new Dictionary<ushort, Collection<uint>>();

        /// <summary>
        /// Gets or sets a list of process colors which available according to the in- and the output colorant set
        /// </summary>
        /// <value>a list of process colors which available according to the in- and the output colorant set</value>
        public Collection<ColorantColor> ProcessColors { get; } = new Collection<ColorantColor>();
    }
}
