namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A cartridge that holds no colorant, such as the web cleaner.
    /// </summary>
    public class LantavoExtraCartridge
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoExtraCartridge()
        {
            State = new LantavoCartridgeState();
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public LantavoExtraCartridgeType Type { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoCartridgeState State { get; set; }
    }
}
