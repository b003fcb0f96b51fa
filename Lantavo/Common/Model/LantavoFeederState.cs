namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Errors and warnings of a feeder.
    /// </summary>
    public class LantavoFeederState
    {
        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        public LantavoFeederErrors Errors { get; set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        public LantavoFeederWarnings Warnings { get; set; }
    }
}
