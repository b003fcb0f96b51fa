using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Represents a size tuple
    /// </summary>
    public class SizeTuple {
        /// <summary>
        /// Gets or sets the width
        /// </summary>
        /// <value>The width</value>
        [Range(0, double.MaxValue, ErrorMessage = "The Size/Width must not be negative.")]
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height
        /// </summary>
        /// <value>The height</value>
        [Range(0, double.MaxValue, ErrorMessage = "The Size/Height must not be negative.")]
        public double Height { get; set; }
    }
}
