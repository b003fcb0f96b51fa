using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a hpgl configuration
    /// </summary>
    public class HpglPreset : GenericPreset<HpglSettings> {
    }
}
