/*
 * Holds one macro string; it is the setting type that FileNameMacroPreset wraps.
 */
namespace DORRELOR.BoundaryContracts.Presets {
    public class FileNameMacroSetting {
        public string Macro { get; set; }
    }
}
