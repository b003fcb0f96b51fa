using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Printer;
using DORRELOR.BoundaryContracts.Settings;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents a settings base class for the job page settings.
    /// </summary>
    public abstract class JobPageSettingBase
    {
        /// <summary>
        /// Gets or sets the mirroring.
        /// </summary>
        /// <value>The mirroring.</value>
        public Mirroring Mirror { get; set; }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>The rotation.</value>
        public Rotation Rotate { get; set; }

        /// <summary>
        /// Gets or sets the exit tray location.
        /// </summary>
        /// <value>The exit tray location.</value>
        public ExitTrayLocations ExitTrayLocation { get; set; }

        /// <summary>
        /// Gets or sets the count of prints.
        /// </summary>
        /// <value>The count of prints.</value>
        public ushort Count { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether white borders are removed.
        /// </summary>
        /// <value>True if white borders are removed, False if not.</value>
        public bool RemoveWhiteBorders { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether existing white borders are ignored for wastage.
        /// </summary>
        /// <value>True if existing white borders are ignored for wastage, False if not.</value>
        public bool IgnoreWastage { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the stamp.
        /// </summary>
        /// <value>The identifier of the stamp.</value>
        public int StampId { get; set; }

        /// <summary>
        /// Gets or sets the folding preset id.
        /// </summary>
        /// <value>The folding preset id.</value>
        public int? FoldingPresetId { get; set; }

        /// <summary>
        /// Gets or sets the technical label preset id.
        /// </summary>
        /// <value>The technical label preset id.</value>
        public int? TechnicalLabelPresetId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        /// <remarks>This is unique per job.</remarks>
        public string Identifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the scaling setting.
        /// </summary>
        /// <value>The scaling setting.</value>
        public ScalingSetting ScalingSetting { get; set; }

        /// <summary>
        /// Gets or sets the area of interest.
        /// </summary>
        /// <value>The area of interest.</value>
        public RelativeRectangle RelativeAoi { get; set; }

        /// <summary>
        /// Gets or sets the panel setting.
        /// </summary>
        /// <value>The panel setting.</value>
        public PanelSetting PanelSetting { get; set; }

        /// <summary>
        /// Gets or sets the scaling placement preset user SID.
        /// </summary>
        /// <value>The scaling placement preset user SID.</value>
        public string ScalingPlacementPresetUserSid { get; set; }

        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        /// <value>The media id.</value>
        public long MediaId { get; set; }

        /// <summary>
        /// Gets or sets the placement.
        /// </summary>
        /// <value>The placement.</value>
        public PlacementSetting PlacementSetting { get; set; }

        /// <summary>
        /// Gets or sets the type of the requested feeder.
        /// </summary>
        /// <value>The type of the requested feeder.</value>
        public FeederType RequestedFeederType { get; set; }

        /// <summary>
        /// Gets or sets the requested feeder media size id.
        /// </summary>
        /// <value>The requested feeder media size id.</value>
        public int RequestedFeederMediaSizeId { get; set; }

        /// <summary>
        /// Gets or sets the original size of the page.
        /// </summary>
        /// <value>The original size of the page.</value>
        public MillimeterSize OriginalSize { get; set; }

        /// <summary>
        /// Gets or sets the inked area of the page.
        /// </summary>
        /// <value>The inked area of the page.</value>
        public MillimeterRectangle InkedArea { get; set; }

        /// <summary>
        /// Gets or sets the file size in bytes.
        /// </summary>
        /// <value>The file size in bytes.</value>
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets the zero-based index of the page within the file.
        /// </summary>
        /// <value>The zero-based index of the page within the file.</value>
        public ushort PageIndex { get; set; }

        /// <summary>
        /// Gets or sets the amount of page within the file.
        /// </summary>
        /// <value>The amount of page within the file.</value>
        public ushort PageCount { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the file the page belongs to.
        /// </summary>
        /// <value>The identifier of the file the page belongs to.</value>
        /// <remarks>This identifier references to the right owner of the file.</remarks>
        public string FileIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the corner of the legend on the printed image.
        /// </summary>
        /// <value>The corner of the legend on the printed image.</value>
        public Corner LegendLocation { get; set; }

        /// <summary>
        /// Gets or sets the color detected on the file.
        /// </summary>
        /// <value>The color detected on the file.</value>
        public ColorMode DetectedColorMode { get; set; }

        /// <summary>
        /// Gets or sets the type of the file that shall been printed.
        /// </summary>
        /// <value>The file type.</value>
        public FileType FileType { get; set; }
    }
}
