using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Printer;
using DORRELOR.BoundaryContracts.Common;

namespace DORRELOR.BoundaryContracts.Presets;

/// <summary>
/// Maps one roll width to the rotation, legend corner, folding program, alignment and media size
/// used when printing on that roll.
/// </summary>
public class RollWidthMapping
{
    /// <summary>
    /// The rotation which should be used in case the next paper roll is larger as the before one.
    /// </summary>
    public Rotation FallbackRotationLandscape { get; set; }

    /// <summary>
    /// Counterpart of the landscape fallback, applied to portrait pages when the next roll is
    /// larger than the previous one.
    /// </summary>
    public Rotation FallbackRotationPortrait { get; set; }
    
    /// <summary>
    /// The paper roll which should be mapped.
    /// </summary>
    public double RollWidth { get; set; }

    /// <summary>
    /// Position of the legend when its no exiting page template.
    /// </summary>
    public Corner LegendLocation { get; set; }

    /// <summary>
    /// The folding program to use.
    /// </summary>
    public int FoldingProgramNumber { get; set; }
    
    /// <summary>
    /// Wish alignment of image on sheets. Sheets will be turned depending on this settings.
    /// </summary>
    public AnchorRoll Alignment { get; set; }

    /// <summary>
    /// Wish media size.
    /// </summary>
    public int MediaSizeId { get; set; }

    /// <summary>
    /// Whish length of the printable paper. The printer scans and re-detects the length during inkscan and so ignores this setting. When this is set to
    /// something which do not match the paper sensor but still inside of sheet tolerance, the printer will warn about ink waste? or interrupt the inkscan
    /// and request for new paper because of not enough room for all colors.
    /// </summary>
    public string SnapToLength { get; set; }

    /// <summary>
    /// Unit is not fixed here; the consumer decides how the delay is interpreted.
    /// </summary>
    public int DelayForNextPage { get; set; }

    /// <summary>
    /// Edge ranges in millimetres; a page whose short and long edges fall inside them is taken to
    /// belong to this roll width.
    /// </summary>
    public MillimeterRange ShortEdgeRange { get; set; }
    public MillimeterRange LongEdgeRange { get; set; }
}
