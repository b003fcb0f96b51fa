/*
 * Preset type that binds the generic preset base to StampSettings as its settings.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets;

public class StampPreset : GenericPreset<StampSettings>
{
}
