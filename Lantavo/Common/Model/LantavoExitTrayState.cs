namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Errors of an exit tray.
    /// </summary>
    public class LantavoExitTrayState
    {
        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        public LantavoExitTrayErrors Errors { get; set; }
    }
}
