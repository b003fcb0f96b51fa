/*
 * Preset type that binds the generic preset base to ScalingPlacementSettings as its settings.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class ScalingPlacementPreset : GenericPreset<ScalingPlacementSettings>
{
}
