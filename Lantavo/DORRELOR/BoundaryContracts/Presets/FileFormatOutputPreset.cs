namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Container for file format output presets
    /// </summary>
    /// <seealso cref="DORRELOR.BoundaryContracts.Presets.GenericPreset{DORRELOR.BoundaryContracts.Presets.FileFormatOutputPresetSettings}" />
    public class FileFormatOutputPreset : GenericPreset<FileFormatOutputPresetSettings> {}
}
