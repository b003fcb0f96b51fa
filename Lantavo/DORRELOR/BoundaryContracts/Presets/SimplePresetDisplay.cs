/*
 * Compact view of a preset for display: its id, display name, localization key and icon key.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class SimplePresetDisplay
{
    public long PresetId { get; set; }

    public string DisplayName { get; set; }

    // Eventually localization key at preset
    public string LocalizationKey { get; set; }

    public string IconKey { get; set; }
}
