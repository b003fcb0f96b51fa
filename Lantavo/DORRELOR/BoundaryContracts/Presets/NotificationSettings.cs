/*
 * Settings of a notification preset: text, subject, notification types, recipients, and when and
 * how often emails are sent.
 */
using System;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Presets {
    public class NotificationSettings {
        public string Text { get; set; }
        public string Subject { get; set; }
        public NotificationTypes Notifications { get; set; }
        /// <summary>
        /// Get-only and created empty, so a new instance never has a null list; callers add
        /// recipients instead of assigning one.
        /// </summary>
        public Collection<string> Recipients { get; } = new Collection<String>( );
        public bool IncludeJobOwner { get; set; }
        public TimeSpan EmailSendingTime { get; set; }
        public DayOfWeek EmailSendingWeekday { get; set; }
        public int EmailSendingDayOfMonth { get; set; }
        public NotificationInterval EmailSendingInterval { get; set; }
        public int MaintenanceThreshold { get; set; }
	    public bool AttachRawInfo { get; set; }
    }
}
