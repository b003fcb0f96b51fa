using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Settings;

/// <summary>
/// As a record it compares by value, but its Offset, Border and PageSize compare by reference
/// unless they are records.
/// </summary>
public record PlacementSetting
{
    public Orientation PageSizeOrientation { get; set; }

    /// <summary>
    /// Id of the media size
    /// </summary>
    public int PageSizeId { get; set; }

    /// <summary>
    /// Style: <see cref="AnchorRoll"/>
    /// </summary>
    public AnchorRoll AnchorRoll { get; set; }

    /// <summary>
    /// Style: <see cref="PlacementMode"/>
    /// </summary>
    public PlacementMode PlacementMode { get; set; }

    /// <summary>
    /// Style: <see cref="AnchorPage"/>
    /// </summary>
    public AnchorPage AnchorPage { get; set; }

    public bool DoCropOnPrinterMargins { get; set; }

    /// <summary>
    /// Nullable yet given a new instance, so null only arrives by explicit assignment or
    /// deserialization.
    /// </summary>
    public MillimeterOffset? Offset { get; set; } = new();

    public MillimeterBorder? Border { get; set; } = new();

    /// <summary>
    /// Contains the unrotated dimension of the PageSize
    /// </summary>
    public MillimeterSize? PageSize { get; set; } = new();
}
