namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Printer-specific data of a feeder: its deck and the width codes the deck takes.
    /// </summary>
    public class LantavoOpenApiFeederInfoEntry
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoOpenApiFeederInfoEntry()
        {
            ActiveWidthCodes = new List<uint>();
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public uint Index { get; set; }

        /// <summary>
        /// Gets or sets the deck.
        /// </summary>
        public uint Deck { get; set; }

        /// <summary>
        /// Gets or sets the active width codes.
        /// </summary>
        public List<uint> ActiveWidthCodes { get; set; }
    }
}
