namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Fill level of a cartridge.
    /// </summary>
    public class LantavoCartridgeLevel
    {
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public LantavoCartridgeUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public double Level { get; set; }
    }
}
