/*
 * Preset type that binds the generic preset base to StampPlaceholderSetting as its settings.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class StampPlaceholderPreset : GenericPreset<StampPlaceholderSetting>
{
}
