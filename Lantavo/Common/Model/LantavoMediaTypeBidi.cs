namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Media type of the medium loaded in a feeder, as the printer knows it.
    /// </summary>
    public class LantavoMediaTypeBidi
    {
        /// <summary>
        /// Gets or sets the media type parameter.
        /// </summary>
        public string MediaTypeParameter { get; set; }

        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        public LantavoUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Tests if the other media type is the same.
        /// </summary>
        public bool ValueEquals(LantavoMediaTypeBidi other)
        {
            return other != null && string.Equals(MediaTypeParameter, other.MediaTypeParameter, StringComparison.Ordinal);
        }

    }
}
