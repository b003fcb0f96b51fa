namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The media adjustment slots of an installed printer.
    /// </summary>
    public class LantavoMediaTypeSlots
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoMediaTypeSlots()
        {
            Entry = new List<LantavoMediaTypeSlot>();
        }

        /// <summary>
        /// Gets or sets the entry.
        /// </summary>
        public List<LantavoMediaTypeSlot> Entry { get; set; }

        /// <summary>
        /// Returns an instance without slots.
        /// </summary>
        public static LantavoMediaTypeSlots EmptyValidInstance()
        {
            return new LantavoMediaTypeSlots();
        }

        /// <summary>
        /// Creates the lists that are null.
        /// </summary>
        public void EnsureCollectionPropertiesCreated()
        {
            Entry = Entry ?? new List<LantavoMediaTypeSlot>();
        }

    }
}
