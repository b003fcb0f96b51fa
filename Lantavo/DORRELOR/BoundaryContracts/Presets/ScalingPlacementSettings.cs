/*
 * Groups a scaling setting and a placement setting, both created non-null by default.
 */
using DORRELOR.BoundaryContracts.Settings;

namespace DORRELOR.BoundaryContracts.Presets;

public class ScalingPlacementSettings
{
    public ScalingSetting ScalingSetting { get; set; } = new();
    public PlacementSetting PlacementSetting { get; set; } = new();
}
