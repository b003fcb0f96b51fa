using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Value object containing the Folder settings for a Printer
    /// </summary>
    public class FoldingSettings {
        /// <summary>
        /// Gets or sets a value indicating whether [do folding].
        /// </summary>
        /// <value><c>true</c> if [do folding]; otherwise, <c>false</c>.</value>
        public bool DoFolding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use legend position].
        /// </summary>
        /// <value><c>true</c> if [use legend position]; otherwise, <c>false</c>.</value>
        public bool UseLegendPosition { get; set; }

        /// <summary>
        /// Gets the roll width mappings.
        /// </summary>
        /// <value>The roll width mappings.</value>
        public ICollection<RollWidthMapping> RollWidthMappings { get; } = new Collection<RollWidthMapping>();
    }
}
