namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A medium size in millimetres; PrinterSpecificId is the printer's width code.
    /// </summary>
    public class LantavoMediaSize
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoMediaSize()
        {
            ExcludedFeeders = new List<uint>();
        }

        /// <summary>
        /// Gets or sets the printer specific id.
        /// </summary>
        public string PrinterSpecificId { get; set; }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the cut type.
        /// </summary>
        public LantavoMediaCutType CutType { get; set; }

        /// <summary>
        /// Gets or sets the indexes of the feeders that cannot take this size.
        /// </summary>
        public List<uint> ExcludedFeeders { get; set; }

        /// <summary>
        /// Gets or sets the update mode.
        /// </summary>
        public LantavoUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Tests if the other size is the same size.
        /// </summary>
        public bool ValueEquals(LantavoMediaSize other)
        {
            return other != null && string.Equals(PrinterSpecificId, other.PrinterSpecificId, StringComparison.Ordinal) &&
                X == other.X && Y == other.Y && CutType == other.CutType;
        }

    }
}
