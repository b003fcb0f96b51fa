using System;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a printer margin
    /// </summary>
    public class PrinterMargin {
        /// <summary>
        /// Gets or sets the margin type.
        /// </summary>
        /// <value>The type.</value>
        public MarginType Type { get; set; }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>The top.</value>
        public double Top { get; set; }

        /// <summary>
        /// Gets or sets the bottom.
        /// </summary>
        /// <value>The bottom.</value>
        public double Bottom { get; set; }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>The left.</value>
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>The right.</value>
        public double Right { get; set; }
    }
}
