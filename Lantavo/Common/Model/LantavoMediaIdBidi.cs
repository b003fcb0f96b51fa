namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Media id of the medium loaded in a feeder, as the printer knows it.
    /// </summary>
    public class LantavoMediaIdBidi
    {
        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        public string MediaId { get; set; }

        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        public LantavoUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Tests if the other media id is the same.
        /// </summary>
        public bool ValueEquals(LantavoMediaIdBidi other)
        {
            return other != null && string.Equals(MediaId, other.MediaId, StringComparison.Ordinal);
        }

    }
}
