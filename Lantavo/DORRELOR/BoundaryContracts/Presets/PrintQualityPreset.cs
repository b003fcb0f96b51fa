using DORRELOR.BoundaryContracts.Classification;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about printquality settings
    /// </summary>
    public class PrintQualityPreset : GenericPreset<PrintQualityPresetSettings> {}
}
