namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a font
    /// </summary>
    public class FontPreset : GenericPreset<FontSettings> {
    }
}
