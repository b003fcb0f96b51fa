using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Templates;

/// <summary>
/// Represents a subset of scan field values of a complete job.
/// </summary>
public class TemplateScanSettings
{
    /// <summary>
    /// Size of the stamp image to be used.
    /// </summary>
    public DORRELOR.BoundaryContracts.GraphicEngines.MillimeterSize ScanSize { get; set; } = new ();
    /// <summary>
    /// Margins of the Stamp represented as a 2D bounding box.
    /// </summary>
    public DORRELOR.BoundaryContracts.GraphicEngines.MillimeterBorder Margins { get; set; } = new ();
    /// <summary>
    /// ScanSize and Margins are given in millimeters and start as new instances; these flags and
    /// enums take their type defaults when unset.
    /// </summary>
    public ColorMode ColorMode { get; set; }
    public bool AutomaticHeight { get; set; }
    public bool AutomaticWidth { get; set; }
    public bool DoDeskew { get; set; }
    public Mirroring Mirroring { get; set; }
    public bool DoInvert { get; set; }
    /// <summary>
    /// StampId and FileMailboxId are plain ints, so zero is indistinguishable from an unset value.
    /// </summary>
    public int StampId { get; set; }
    public bool DoMultipage { get; set; }
    public int FileMailboxId { get; set; }
    /// <summary>
    /// A double, so fractional resolutions survive a round trip unrounded.
    /// </summary>
    public double OutputResolution { get; set; }
    public string FileName { get; set; } = string.Empty;
    public Rotation Rotation { get; set; }

    /// <summary>
    /// Defines the type of the scan quality settings
    /// </summary>
    public ScanQualitySettings ScanQualitySettings { get; set; } = new ScanQualitySettings();
    /// <summary>
    /// Defines the UserSid of the user that created the scan quality preset.
    /// </summary>
    public string ScanQualityPresetUserSid { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the file format output setting preset.
    /// </summary>
    /// <value>
    /// The file format output setting preset.
    /// </value>
    public FileFormatOutputPresetSettings FileFormatOutputSetting { get; set; } = new FileFormatOutputPresetSettings();
    /// <summary>
    /// Defines the UserSid of the user that created the file format output preset.
    /// </summary>
    public string FileFormatOutputPresetUserSid { get; set; } = string.Empty;

    /// <summary>
    /// Defines all client-specific items below scan. Required to switch them on demand for layout reasons.
    /// There are no BL functions applied to the job that rely on this item.
    /// </summary>
    public ScannerSpecificSetting ScannerSpecificSetting { get; set; } = new ScannerSpecificSetting ();

    /// <summary>
    /// The eventually manually destination file folder.
    /// </summary>
    public string FileDestinationFolder { get; set; } = string.Empty;
    /// <summary>
    /// The paper format used (ECMA212, JIS-B or A/B).
    /// Required for correct scaling of standard formats from defined stamps, for example.
    /// </summary>
    public MediaSizeGroups PageSizeFormat { get; set; }
}
