namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A cartridge holding a colorant (toner).
    /// </summary>
    public class LantavoColorantCartridge
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoColorantCartridge()
        {
            Color = new LantavoColorantColorInfo();
            Installed = new LantavoInstalledInfo();
            Level = new LantavoCartridgeLevel();
            State = new LantavoCartridgeState();
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public LantavoColorantColorInfo Color { get; set; }

        /// <summary>
        /// Gets or sets the installed.
        /// </summary>
        public LantavoInstalledInfo Installed { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public LantavoCartridgeLevel Level { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoCartridgeState State { get; set; }
    }
}
