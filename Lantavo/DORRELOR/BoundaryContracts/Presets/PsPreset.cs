using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a ps configuration
    /// </summary>
    public class PsPreset : GenericPreset<PsSettings> {
    }
}
