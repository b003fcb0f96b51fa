/*
 * Preset type that binds the generic preset base to ScanQualityJobSettings as its settings.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class ScanQualityPreset : GenericPreset<ScanQualityJobSettings>
{
}
