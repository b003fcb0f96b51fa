namespace DORRELOR.BoundaryContracts.Settings
{
    /// <summary>
    ///     Represents the time zone.
    ///     If member values are default or empty then the POST and PUT requests does not applying it.
    /// </summary>
    public class TimeZone
    {
        /// <summary>
        ///     Gets or sets a readable time zone name. The value can be
        ///     different if the system language setting has been changed.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///     Gets or sets an identifier value of the <see cref="System.TimeZoneInfo" /> class.
        ///     The identifier value is used to set the time zone name path to the Windows
        ///     registry table <c>HKLM\SYSTEM\CurrentControlSet\Control\TimeZoneInformation</c>
        /// </summary>
        public string TimeZoneId { get; set; }
    }
}
