using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents an accounting value for a job.
    /// </summary>
    public class AccountingValue
    {
        /// <summary>
        /// Gets or sets the tag identifier the value belongs to.
        /// </summary>
        /// <value>The tag identifier the value belongs to.</value>
        public string TagIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }
    }
}
