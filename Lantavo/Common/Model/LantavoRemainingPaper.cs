namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Paper left in a feeder.
    /// </summary>
    public class LantavoRemainingPaper
    {
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public LantavoFeederUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public uint Value { get; set; }
    }
}
