namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a folding configuration
    /// </summary>
    public class FoldingPreset : GenericPreset<FoldingSettings> {
    }
}
