namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Errors and warnings of a cartridge.
    /// </summary>
    public class LantavoCartridgeState
    {
        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        public LantavoCartridgeErrors Errors { get; set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        public LantavoCartridgeWarnings Warnings { get; set; }

        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        public LantavoUpdateMode UpdateMode { get; set; }
    }
}
