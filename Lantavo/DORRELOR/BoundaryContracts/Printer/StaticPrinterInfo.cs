using DORRELOR.BoundaryContracts.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a printer static data which have been defined by spooler log and devicemanagement
    /// </summary>
    public class StaticPrinterInfo {
        /// <summary>
        /// Gets or sets the printer identifier.
        /// </summary>
        /// <value>The printer identifier.</value>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets a name of the printer
        /// </summary>
        /// <value>The name of the printer</value>
        public string PrinterName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a model of the printer
        /// </summary>
        /// <value>The printer's model</value>
        public string PrinterModel { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the vendor of the printer
        /// </summary>
        /// <value>The printer's vendor</value>
        public string PrinterVendor { get; set; } = string.Empty;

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
        /// Gets a value indicating whether this printer supports folder.
        /// </summary>
        /// <value><c>True</c> if this printer supports folder; otherwise <c>false</c></value>
        public ConnectionStatus CanConnectFolder { get; set; }

        /// <summary>
        /// Gets a value indicating whether this printer supports stacker.
        /// </summary>
        /// <value><c>True</c> if this printer supports stacker; otherwise <c>false</c></value>
        public ConnectionStatus CanConnectStacker { get; set; }

        /// <summary>
        /// Gets a value indicating whether this printer has a manual feeder.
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
        /// Gets the mapping table between a specific media type and a speed limit for it.
        /// </summary>
        /// <value>The mapping table between a specific media type and a speed limit for it.</value>
        public Collection<MediaTypePrintingSpeed> MediaSpeeds { get; } = new Collection<MediaTypePrintingSpeed>();

        /// <summary>
        /// Gets the mapping table between a specific feeder index and all available media sizes for it.
        /// </summary>
        /// <value>The mapping table between a specific feeder index and all available media sizes for it.</value>
        public Dictionary<uint, Collection<MediaSize>> MediaSizes { get; } = new Dictionary<uint, Collection<MediaSize>>();

        /// <summary>
        /// Gets a list of media slots and the associated media type for each of them
        /// </summary>
        /// <value>The list of media slots and the associated media type for each of them</value>
        public Collection<MediaSlot> MediaSlots { get; } = new Collection<MediaSlot>();

        /// <summary>
        /// Gets a list of possible colorants which can be used via monochrome plane
        /// </summary>
        /// <value>The list of possible colorants which can be used via monochrome plane</value>
        public Collection<ColorantColor> PossibleMonochromePlaneColorants { get; } = new Collection<ColorantColor>();

        /// <summary>
        /// Gets the color depth change time period
        /// </summary>
        /// <value>The color depth change time period</value>
        public int ColorDepthChangeTime { get; set; }

        /// <summary>
        /// Gets the leading margin of the sheet if the feeder should be changed
        /// </summary>
        /// <value>The leading margin of the sheet if the feeder should be changed</value>
        public int FeederChangeTime { get; set; }

        /// <summary>
        /// Gets the page gap which is a margin between two pages which won't be printed
        /// </summary>
        /// <value>The page gap which is a margin between two pages which won't be printed</value>
        public int PageGap { get; set; }

        /// <summary>
        /// Gets the minimum print length, which should be printed
        /// </summary>
        /// <value>The minimum print length, which should be printed</value>
        public MillimeterRange MinimumPrintLengthRange { get; set; } = new MillimeterRange();

        /// <summary>
        /// Gets the range of head joint values
        /// </summary>
        /// <value>The range of head joint values</value>
        public IntegerShortRange PrintHeadJointRange { get; set; } = new IntegerShortRange();

        /// <summary>
        /// Gets the range of horizontal print positions
        /// </summary>
        /// <value>The range of horizontal print positions</value>
        public IntegerShortRange HorizontalPrintPositionRange { get; set; } = new IntegerShortRange();

        /// <summary>
        /// Gets a script which should be used for a view on the HostPrinterDialog
        /// </summary>
        /// <value>A script which should be used for a view</value>
        public string PrinterStatusView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this printer is a color printer or not.
        /// </summary>
        /// <value><c>True</c> if this printer is a color printer or not; otherwise <c>false</c></value>
        public bool IsColorPrinter { get; set; }

        /// <summary>
        /// Gets a list of paper decks
        /// </summary>
        /// <value>The decks</value>
        public Collection<FeederToDeck> Decks { get; } = new Collection<FeederToDeck>();

        /// <summary>
        /// Gets or sets the type of the exit trays which are available on this printer
        /// </summary>
        /// <value>The type of the exit trays</value>
        public ExitTrayLocations ExitTrays { get; set; }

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
        /// Gets or sets the maximum possible output size of the printer
        /// </summary>
        /// <value>The maximum possible output size</value>
        public SizeTuple MaximumSize { get; set; } = new SizeTuple();

        /// <summary>
        /// Gets a list of all printer related margins reported by the printer
        /// </summary>
        /// <value>The list of all printer related margins</value>
        public Collection<PrinterMargin> Margins { get; } = new Collection<PrinterMargin>();

        /// <summary>
        /// Gets a list of process colors which available according to the in- and the output colorant set
        /// </summary>
        /// <value>a list of process colors which available according to the in- and the output colorant set</value>
        public Collection<ColorantColor> ProcessColors { get; } = new Collection<ColorantColor>();
    }
}
