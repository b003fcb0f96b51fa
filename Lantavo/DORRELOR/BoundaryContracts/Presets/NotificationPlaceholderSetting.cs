using System;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Description for a notification placeholder.</summary>
    public class NotificationPlaceholderSetting {
        /// <summary>Gets or sets the description.</summary>
        /// <value>The description.</value>
        public String Description { get; set; } = String.Empty;
        /// <summary>Gets or sets the variable text.</summary>
        /// <value>The variable text.</value>
        public String VariableText { get; set; } = String.Empty;
        /// <summary>Gets or sets the notification events.</summary>
        /// <value>The notification events.</value>
        public NotificationTypes NotificationEvents { get; set; }
    }
}
