namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Assigns a media type to a media adjustment slot of the printer.
    /// </summary>
    public class LantavoMediaTypeSlot
    {
        /// <summary>
        /// Gets or sets the media type.
        /// </summary>
        public long MediaType { get; set; }

        /// <summary>
        /// Gets or sets the slot.
        /// </summary>
        public ushort Slot { get; set; }
    }
}
