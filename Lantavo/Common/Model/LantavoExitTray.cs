namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// An exit tray of a printer.
    /// </summary>
    public class LantavoExitTray
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoExitTray()
        {
            Installed = new LantavoInstalledInfo();
            State = new LantavoExitTrayState();
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public LantavoExitTrayLocation Location { get; set; }

        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public LantavoInstalledInfo Installed { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoExitTrayState State { get; set; }
    }
}
