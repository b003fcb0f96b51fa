/*
 * Billing record for one finished scan job: destination, file name and size, user name, copy flag,
 * finish time, its accounting fields and the pages scanned.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class ScanJob
    {
        public ScanDestinationType Destination { get; set; }

        public string FileName { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public long FileSize { get; set; }

        public bool IsCopy { get; set; }

        public DateTime FinishedTime { get; set; }

        public IList<AccountingField> AccountingFields { get; } = new List<AccountingField>();

        /// <summary>
        /// Get-only and starts empty, so it is filled in place like AccountingFields.
        /// </summary>
        public IList<ScanPage> ScanPages { get; } = new List<ScanPage>();
    }
}
