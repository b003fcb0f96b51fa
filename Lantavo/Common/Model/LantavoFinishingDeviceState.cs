namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Activities and errors of a finishing device.
    /// </summary>
    public class LantavoFinishingDeviceState
    {
        /// <summary>
        /// Gets or sets the activities.
        /// </summary>
        public LantavoFinishingDeviceActivity Activities { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        public LantavoFinishingDeviceErrors Errors { get; set; }
    }
}
