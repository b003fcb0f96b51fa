using System;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Value class for boolean values with an additional confirm on submission flag.
    /// </summary>
    /// <remarks>
    /// Value of submitted as null and ConfirmOnSubmission = false is valid. In this case value is not updated on submission.
    /// </remarks>
    public class BooleanValueConfirmOnSubmission {
        /// <summary>
        /// The content of the settings determined by Type
        /// </summary>
        /// <value>The content of the setting</value>
        public Boolean? Value { get; set; }
        /// <summary>
        /// Whether value should be confirmed by a user on job submission
        /// </summary>
        /// <value>True if the value should be confirmed by a user on job submission, false otherwise</value>
        public Boolean ConfirmOnSubmission { get; set; }
    }
}
