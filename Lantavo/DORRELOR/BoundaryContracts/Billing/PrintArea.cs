/*
 * Billing record for one printed page region: the source file and page, the copy count, the
 * original and printed sizes, the original resolution, the print mode, rotation and coverage
 * figures. Each area points back to its PrintJob, and a PrintRectangle places it on a PrintSheet
 * for one set and copy.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DORRELOR.BoundaryContracts.Commons;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class PrintArea
    {
        public string PageIdentifier { get; set; } = string.Empty;

        public string FileName { get; set; } = string.Empty;

        public int PageNumber { get; set; }

        public int NumberOfCopies { get; set; }

        /// <summary>In Millimeters</summary>
        public MillimeterSizeTuple OriginalSize { get; set; } = new MillimeterSizeTuple();

        public Resolution OriginalResolution { get; set; } = new Resolution();

        /// <summary>In Millimeters</summary>
        public MillimeterSizeTuple PrintSize { get; set; } = new MillimeterSizeTuple();

        public UsedPrintMode PrintMode { get; set; } = new UsedPrintMode();

        public bool IsRotated { get; set; }

        public double Coverage { get; set; }

        public double NonWhiteCoverage { get; set; }

        /// <summary>Value Pair</summary>
        public IDictionary<ColorantColor, double> Coverages { get; } = new Dictionary<ColorantColor, double>();


        /// <summary>
        /// Starts as an empty PrintJob, so reading Job before it is assigned gives blank fields
        /// rather than null.
        /// </summary>
        public PrintJob Job { get; set; } = new PrintJob();


    }
}
