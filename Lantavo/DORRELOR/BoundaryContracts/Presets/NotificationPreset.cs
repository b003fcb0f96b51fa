namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for a notification preset.</summary>
    public class NotificationPreset : GenericPreset<NotificationSettings> {
    }
}
