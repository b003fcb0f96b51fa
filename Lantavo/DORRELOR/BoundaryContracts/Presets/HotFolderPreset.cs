namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for a hot folder preset.</summary>
    public class HotFolderPreset : GenericPreset<HotFolderSettings> {
    }
}
