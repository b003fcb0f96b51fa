namespace DORRELOR.BoundaryContracts.Settings
{
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using DORRELOR.BoundaryContracts.Common;

    /// <summary>
    ///     Contains all media and task priority relevant settings.
    /// </summary>
    public class ServerSetting
    {
        /// <summary>
        ///     Gets or sets the maximum queue size.
        /// </summary>
        [Required]
        public int MaximumQueueSize { get; set; }

        /// <summary>
        ///     Gets or sets the maximum number of jobs in the queue.
        /// </summary>
        [Required]
        public int MaximumQueueJobNumber { get; set; }

        /// <summary>
        ///     Gets available times.
        /// </summary>
        [Required]
        public Collection<TimeZone> TimeZones { get; } = new ();

        /// <summary>
        ///     Gets available languages.
        /// </summary>
        public Collection<Language> AvailableLanguages { get; } = new ();

        /// <summary>
        ///     Gets or sets image media length (custom media).
        /// </summary>
        public MillimeterRange ImageLengthRange { get; set; } = new();

        /// <summary>
        ///     Gets or sets print media length (custom media).
        /// </summary>
        public MillimeterRange PrintLengthRange { get; set; } = new();

        /// <summary>
        ///     Gets or sets master lead/trail amount for automatic paper path profiles.
        /// </summary>
        [Required]
        public MillimeterRange MasterLeadTrail { get; set; } = new();

        /// <summary>
        ///     Gets or sets scan margins of the engine (Millimeters).
        ///     - The margin along the feed direction (the direction the media is traveling).
        /// </summary>
        public MillimeterRange ScanMarginsMetric { get; set; } = new();

        /// <summary>
        ///     Gets or sets scan margins of the engine (Inches).
        ///     - The margin along the feed direction (the direction the media is traveling).
        /// </summary>
        public MillimeterRange ScanMarginsImperial { get; set; } = new();

        /// <summary>
        ///     Gets or sets regular expression for parsing the string provided by contract rule.
        /// </summary>
        public string ScanMarginsMetricRegex { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets regular expression for parsing the string provided by contract rule.
        /// </summary>
        public string ScanMarginsMetricImperial { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets media quality control time intervals of how often should White Balance
        ///     be performed on RGB scans (temperature correction).
        /// </summary>
        [Required]
        public IntegerRange MediaQualityControlTime { get; set; } = new();

        /// <summary>
        ///     Gets or sets the media quality control length.
        /// </summary>
        [Required]
        public MillimeterRange MediaQualityControlLength { get; set; } = new();

        /// <summary>
        ///     Gets or sets media zoom.
        /// </summary>
        [Required]
        public FloatRange MediaZoom { get; set; } = new();

        /// <summary>
        ///     Gets or sets pin format.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PinFormat { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets mac address.
        /// </summary>
        [Required]
        public string MacAddress { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets roll width tolerance.
        ///     Factory specific roll width tolerance.
        ///     For 24 inch media different engines reports slightly different roll width (max value).
        /// </summary>
        [Required]
        public MillimeterRange RollWidthTolerance { get; set; } = new();

        /// <summary>
        ///     Gets or sets version.
        /// </summary>
        [Required]
        public string Version { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets user identifier for the guest user account.
        /// </summary>
        [Required]
        public string GuestUserIdentifier { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets identifier for the special user role (i.e. user group).
        /// </summary>
        [Required]
        public string UserRoleIdentifier { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets identifier for the first external accounting tag.
        /// </summary>
        [Required]
        public string AccountingTagOneIdentifier { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets identifier for the second external accounting tag.
        /// </summary>
        [Required]
        public string AccountingTagTwoIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the scaling factor.
        /// </summary>
        [Required]
        public FloatRange ScalingFactor { get; set; } = new();
    }
}
