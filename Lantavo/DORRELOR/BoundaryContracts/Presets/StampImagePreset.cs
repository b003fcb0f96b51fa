/*
 * Preset type that binds the generic preset base to StampImageSettings as its settings.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class StampImagePreset : GenericPreset<StampImageSettings>
{
}
