namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The medium sizes a printer knows.
    /// </summary>
    public class LantavoMediaSizeList
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoMediaSizeList()
        {
            MediaSizes = new List<LantavoMediaSize>();
        }

        /// <summary>
        /// Gets or sets the media sizes.
        /// </summary>
        public List<LantavoMediaSize> MediaSizes { get; set; }
    }
}
