namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for an email print preset.</summary>
    public class EmailPrintPreset : GenericPreset<EmailPrintSettings> {
    }
}
