namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a file name macro
    /// </summary>
    public class FileNameMacroPreset : GenericPreset<FileNameMacroSetting> {
    }
}
