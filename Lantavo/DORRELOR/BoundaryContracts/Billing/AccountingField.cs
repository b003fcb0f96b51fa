/*
 * One accounting field: its name, its value and the identifier of its tag. PrintJob and ScanJob
 * each hold a list of these.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class AccountingField
    {
        public string FieldName { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string TagIdentifier { get; set; } = string.Empty;
    }
}
