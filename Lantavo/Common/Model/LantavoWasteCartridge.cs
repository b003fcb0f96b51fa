namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The waste toner cartridge of a printer.
    /// </summary>
    public class LantavoWasteCartridge
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoWasteCartridge()
        {
            State = new LantavoCartridgeState();
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoCartridgeState State { get; set; }
    }
}
