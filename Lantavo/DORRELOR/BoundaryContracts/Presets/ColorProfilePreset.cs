namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a color profile
    /// </summary>
    public class ColorProfilePreset : GenericPreset<ColorProfileSettings> {
    }
}
