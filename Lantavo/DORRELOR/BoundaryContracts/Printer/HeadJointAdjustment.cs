namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Represents a container for head joint adjustment values
    /// </summary>
    public class HeadJointAdjustment {
        /// <summary>
        /// Gets or sets the color
        /// </summary>
        /// <value>The color</value>
        public ColorantColor Color { get; set; }
        /// <summary>
        /// Gets or sets the left adjustment value
        /// </summary>
        /// <value>The left adjustment value</value>
        public int Left { get; set; }
        /// <summary>
        /// Gets or sets the right adjustment value
        /// </summary>
        /// <value>The right adjustment value</value>
        public int Right { get; set; }
    }
}
