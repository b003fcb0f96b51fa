namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Printer-specific data of the feeders.
    /// </summary>
    public class LantavoOpenApiFeederInfo
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoOpenApiFeederInfo()
        {
            Feeder = new List<LantavoOpenApiFeederInfoEntry>();
        }

        /// <summary>
        /// Gets or sets the feeder.
        /// </summary>
        public List<LantavoOpenApiFeederInfoEntry> Feeder { get; set; }
    }
}
