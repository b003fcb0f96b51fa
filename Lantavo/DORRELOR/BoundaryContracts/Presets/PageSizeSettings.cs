namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for page size preset settings.</summary>
    public class PageSizeSettings {
        /// <summary>Gets or sets the width.</summary>
        /// <value>The width.</value>
        public double Width { get; set; }
        /// <summary>Gets or sets the height.</summary>
        /// <value>The height.</value>
        public double Height { get; set; }
        /// <summary>Gets or sets the category.</summary>
        /// <value>The category.</value>
        /// <remarks>
        /// Container for category, group of a page size item.
        /// </remarks>
        public SimplePresetDisplay Category { get; set; }
        /// <summary>Gets or sets the group.</summary>
        /// <value>The group.</value>
        /// <remarks>
        /// Container for category, group of a page size item.
        /// </remarks>
        public SimplePresetDisplay Group { get; set; }
    }
}
