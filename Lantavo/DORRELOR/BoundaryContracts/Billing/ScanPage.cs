/*
 * One scanned page: whether it was color and its size, which starts as a zero-by-zero tuple.
 */
using System.Xml.Serialization;
using DORRELOR.BoundaryContracts.Commons;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class ScanPage
    {
        public bool IsColor { get; set; }

        /// <summary>In Millimeters</summary>
        public MillimeterSizeTuple Size { get; set; } = new MillimeterSizeTuple();

    }
}
