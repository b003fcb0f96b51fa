/*
 * Billing data for one print job: identifier, owner, title, preset name, set and sheet counts,
 * copy flag, client type, last submission time and its accounting fields.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class PrintJob
    {
        public string Identifier { get; set; } = string.Empty;

        public string JobOwner { get; set; } = string.Empty;

        public string JobTitle { get; set; } = string.Empty;

        public string PresetName{ get; set; }=string.Empty;

        public int SetCount { get; set; }

        public int NumberOfSheets { get; set; }

        public bool IsCopyJob { get; set; }

        public string ClientType { get; set; }=string.Empty;

        public DateTime LastSubmittedAt { get; set; }

        /// <summary>
        /// Get-only and created empty; add fields to it rather than assigning a new list.
        /// </summary>
        public IList<AccountingField> AccountingFields { get; } = new List<AccountingField>();
    }
}
