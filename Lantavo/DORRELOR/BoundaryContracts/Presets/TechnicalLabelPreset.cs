/*
 * Preset type that binds the generic preset base to TechnicalLabel as its settings.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets;

public class TechnicalLabelPreset : GenericPreset<TechnicalLabel>
{
}
