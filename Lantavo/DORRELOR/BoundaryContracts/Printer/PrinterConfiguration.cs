using DORRELOR.BoundaryContracts.Settings;
using System;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a specific printer configuration
    /// </summary>
    public class PrinterConfiguration {
        /// <summary>
        /// Gets or sets the level printing density (1-16)
        /// </summary>
        /// <value>The level printing density</value>
        public OpenApiPrintDensity PrintDensity { get; set; }
        /// <summary>
        /// Gets or sets the level copying density (1-16)
        /// </summary>
        /// <value>The level copying density</value>
        public OpenApiPrintDensity CopyDensity { get; set; }
        /// <summary>
        /// Gets or sets the density adjustment (-5~5)
        /// </summary>
        /// <value>The density adjustment</value>
        public short DensityAdjustment { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [high coverage print]
        /// </summary>
        /// <value><c>true</c> if [high coverage print]; otherwise, <c>false</c></value>
        public bool HighCoveragePrint { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [high speed operation]
        /// </summary>
        /// <value><c>true</c> if [high speed operation]; otherwise, <c>false</c></value>
        public bool HighSpeedOperation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [high qualiy print]
        /// </summary>
        /// <value><c>true</c> if [high qualiy print]; otherwise, <c>false</c></value>
        public bool HighQualityPrint { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [long print margin]
        /// </summary>
        /// <value><c>true</c> if [long print margin]; otherwise, <c>false</c></value>
        public bool LongPrintMargin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [smart speed print]
        /// </summary>
        /// <value><c>true</c> if [smart speed print]; otherwise, <c>false</c></value>
        public bool SmartSpeedPrinting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [enable transfer support]
        /// </summary>
        /// <value><c>true</c> if [enable transfer support]; otherwise, <c>false</c></value>
        public bool EnabledTransferSupport { get; set; }
        /// <summary>
        /// Gets or sets the monochrome colorant
        /// </summary>
        /// <value>The monochrome colorant</value>
        public ColorantColor MonochromeColorant { get; set; }
        /// <summary>
        /// Gets or sets the previous environment mode
        /// </summary>
        /// <value>The previous environment mode</value>
        public OpenApiEnvironmentModes EnvironmentMode { get; set; }
        /// <summary>
        /// Gets or sets the maximum number of jobs queued
        /// </summary>
        /// <value>The maximum number of jobs queued</value>
        public long MaximumNumberOfJobsQueued { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [stop after short paper]
        /// </summary>
        /// <value><c>true</c> if [stop after short paper]; otherwise, <c>false</c></value>
        public bool StopAfterShortPaper { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [folder enabled]
        /// </summary>
        /// <value><c>true</c> if [folder enabled]; otherwise, <c>false</c></value>
        public bool FolderEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [stacker enabled]
        /// </summary>
        /// <value><c>true</c> if [stacker enabled]; otherwise, <c>false</c></value>
        public bool StackerEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [manual feeder enabled]
        /// </summary>
        /// <value><c>true</c> if [manual feeder enabled]; otherwise, <c>false</c></value>
        public bool ManualFeederEnabled { get; set; }
        /// <summary>
        /// Gets or sets the minimum print length
        /// </summary>
        /// <value>The minimum print length</value>
        public double MinimumPrintLength { get; set; }
        /// <summary>
        /// Gets the feederconfigurations
        /// </summary>
        /// <value>The feederconfigurations</value>
        public Collection<FeederConfiguration> Feeders { get; } = new Collection<FeederConfiguration>();
        /// <summary>
        /// Gets or sets the id of the default media
        /// </summary>
        /// <value>The id of the default media</value>
        public long DefaultMediaId { get; set; }
        /// <summary>
        /// Gets or sets the maximum wastage of the media
        /// </summary>
        /// <value>The maximum wastage of the media</value>
        public double MaximumWastage { get; set; }
        /// <summary>
        /// Gets or sets the anchor roll setting
        /// </summary>
        /// <value>The anchor roll setting</value>
        public AnchorRoll AnchorRoll { get; set; }
        /// <summary>
        /// Gets or sets the auto rotation setting
        /// </summary>
        /// <value>The auto rotation setting</value>
        public AutoRotation AutoRotation { get; set; }
        /// <summary>
        /// Gets or sets the default exit tray
        /// </summary>
        /// <value>The default exit tray</value>
        public ExitTrayLocations DefaultExitTray { get; set; }
        /// <summary>
        /// Gets or sets the list of exit trays which will not be used even if they are attached.
        /// </summary>
        /// <value>The list of exit trays which will not be used even if they are attached.</value>
        public ExitTrayLocations InactiveExitTrays { get; set; }
        /// <summary>
        /// Gets the media zoom values of the medias
        /// </summary>
        /// <value>The media zoom values of the medias</value>
        public Collection<MediaZoom> MediaZooms { get; } = new Collection<MediaZoom>();
        /// <summary>
        /// Gets the dictionary to map the monochrome and colored head joint values for all active colors
        /// </summary>
        /// <value>The dictionary to map the monochrome and colored head joint values for all active colors</value>
        public Collection<HeadJointAdjustment> HeadJointAdjustments { get; } = new Collection<HeadJointAdjustment>();
        /// <summary>
        /// Gets the horizontal print positions for all active colors
        /// </summary>
        /// <value>The horizontal print positions for all color channels</value>
        public Collection<short> HorizontalPrintPositions { get; } = new Collection<short>();
        /// <summary>
        /// Gets the print densities
        /// </summary>
        /// <value>The print densities</value>
        public Collection<Density> PrintDensities { get; } = new Collection<Density>();
        /// <summary>
        /// Gets the copy densities
        /// </summary>
        /// <value>The copy densities</value>
        public Collection<Density> CopyDensities { get; } = new Collection<Density>();
        /// <summary>
        /// Media quality control length
        /// </summary>
        /// <value>The length in mm</value>
        public ushort MediaQualityControlLength { get; set; }
        /// <summary>
        /// Media quality control time
        /// </summary>
        /// <value>The length of time in minutes</value>
        public ushort MediaQualityControlTime { get; set; }
        /// <summary>
        /// Media quality control active for feeder
        /// </summary>
        /// <value>A feeder to allow activation</value>
        public Collection<bool> MediaQualityControlActiveForFeeder { get; } = new Collection<bool>();
        /// <summary>
        /// Gets or sets a value indicating whether [the media quality control]
        /// </summary>
        /// <value><c>true</c> if [do the media quality control]; otherwise, <c>false</c></value>
        public bool DoMediaQualityControl { get; set; }
        /// <summary>
        /// Wire cleaning interval
        /// </summary>
        /// <value>The length in mm</value>
        public int WireCleaningInterval { get; set; }
        /// <summary>
        /// Wire cleaning time
        /// </summary>
        /// <value>The time of day</value>
        public DateTime WireCleaningTime { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [do WireCleaning time]
        /// </summary>
        /// <value><c>true</c> if [do WireCleaning time]; otherwise, <c>false</c></value>
        public bool DoWireCleaningTime { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [do WireCleaning interval]
        /// </summary>
        /// <value><c>true</c> if [do WireCleaning interval]; otherwise, <c>false</c></value>
        public bool DoWireCleaningInterval { get; set; }
        /// <summary>
        /// Gets or sets the lead print.
        /// </summary>
        /// <value>The lead print.</value>
        public double MasterLeadPrint { get; set; }
        /// <summary>
        /// Gets or sets the master trail print.
        /// </summary>
        /// <value>The master trail print.</value>
        public double MasterTrailPrint { get; set; }
        /// <summary>
        /// Gets or sets the master lead copy.
        /// </summary>
        /// <value>The master lead copy.</value>
        public double MasterLeadCopy { get; set; }
        /// <summary>
        /// Gets or sets the master trail copy.
        /// </summary>
        /// <value>The master trail copy.</value>
        public double MasterTrailCopy { get; set; }
        /// <summary>
        /// Gets or sets the maximum length of the image.
        /// </summary>
        /// <value>The maximum length of the image.</value>
        public double MaximumImageLength { get; set; }
        /// <summary>
        /// Gets or sets the maximum image length behavior.
        /// </summary>
        /// <value>The maximum image length behavior.</value>
        public MaximumImageLengthBehavior MaximumImageLengthBehavior { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [folder fmergency stop enabled].
        /// </summary>
        /// <value><c>true</c> if [folder fmergency stop enabled]; otherwise, <c>false</c>.</value>
        public bool FolderEmergencyStopEnabled { get; set; }
        /// <summary>
        /// Enable or disable secure file shredding.
        /// </summary>
        /// <value><c>true</c> if [secure file shredding]; otherwise, <c>false</c>.</value>
        public bool SecureFileShredding { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [image expansion].
        /// </summary>
        /// <value><c>true</c> if [image expansion]; otherwise, <c>false</c>.</value>
        public bool ImageExpansion { get; set; }
        /// <summary>
        /// Gets or sets whether print queue is active.
        /// </summary>
        /// <value><c>true</c> if [active]; otherwise, <c>false</c>.</value>
        public bool QueueActive { get; set; }
        /// <summary>
        /// Gets or sets the number of pixels to trim from the lead (start).
        /// </summary>
        /// <value>Number of pixels to trim.</value>
        public int TrimSheetLength { get; set; }
        /// <summary>
        /// Gets or sets the tolerance of the roll width
        /// </summary>
        /// <value>The tolerance of the roll width</value>
        public double RollWidthTolerance { get; set; }
        /// <summary>
        /// Gets or sets the mode defining which media size information the printer should use
        /// </summary>
        /// <value>The media size mode</value>
        public HostPrinterMediaSizeMode MediaSizeMode { get; set; }
    }
}
