namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The stacker (finishing device) of a printer.
    /// </summary>
    public class LantavoStacker
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoStacker()
        {
            Installed = new LantavoInstalledInfo();
            State = new LantavoFinishingDeviceState();
        }

        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public LantavoInstalledInfo Installed { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoFinishingDeviceState State { get; set; }
    }
}
