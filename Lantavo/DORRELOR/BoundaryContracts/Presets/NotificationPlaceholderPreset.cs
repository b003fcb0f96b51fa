namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for a notification placeholder preset.</summary>
    /// <seealso cref="GenericPreset{NotificationPlaceholderSetting}"/>
    public class NotificationPlaceholderPreset : GenericPreset<NotificationPlaceholderSetting> {
    }
}
