/*
 * Billing record for one output sheet: its size, print resolution, finish time, folding flag,
 * sheet number and media, plus the rectangles printed on it.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using DORRELOR.BoundaryContracts.Commons;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class PrintSheet
    {
        /// <summary>In Millimeters</summary>
        public MillimeterSizeTuple Size { get; set; } = new MillimeterSizeTuple();

        public Resolution PrintResolution { get; set; } = new Resolution();

        public DateTime FinishedTime { get; set; }

        public bool DoFolding { get; set; }

        public int SheetNumber { get; set; }

        public UsedMedia Media { get; set; } = new UsedMedia();
        
        /// <summary>
        /// Get-only and starts empty; each entry ties a PrintArea to one set and copy.
        /// </summary>
        public IList<PrintRectangle> Rectangles { get; } = new List<PrintRectangle>();
    }
}
