using System;

namespace DORRELOR.BoundaryContracts.Settings
{
    /// <summary>
    ///     Contains time relevant settings.
    /// </summary>
    public class TimeSetting
    {
        /// <summary>
        ///     Gets or sets Date and Time in UTC time.
        /// </summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        ///     Gets or sets timezone identifier value of the <see cref="System.TimeZoneInfo" /> object.
        /// </summary>
        public string TimeZoneId { get; set; }
    }
}
