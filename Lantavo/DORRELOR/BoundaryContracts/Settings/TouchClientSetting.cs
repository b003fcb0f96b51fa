namespace DORRELOR.BoundaryContracts.Settings
{
    using System;

    /// <summary>
    ///     Contributes properties which controls the <see cref="SupervisorClient" />.
    /// </summary>
    public class TouchClientSetting
    {
        /// <summary>
        ///     Gets or sets a value indicating whether the interrupt button is enabled or not.
        /// </summary>
        public bool IsInterruptEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the GUID of the Default Language.
        /// </summary>
        public string DefaultLanguage { get; set; }

        /// <summary>
        ///     Gets or sets the default screen help menu.
        /// </summary>
        public TouchDefaultScreen DefaultScreen { get; set; }

        /// <summary>
        ///     Gets or sets the timer to return to the reset screen.
        /// </summary>
        public TimeSpan ResetTimer { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Autostart is active by default or not.
        /// </summary>
        public bool AutostartActiveByDefault { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Enabe Autocollate for Print is active by default or not.
        /// </summary>
        public bool EnableAutoCollateForPrint { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Enabe Autocollate for Copy is active by default or not.
        /// </summary>
        public bool EnableAutoCollateForCopy { get; set; }
    }
}
