namespace DORRELOR.BoundaryContracts.Job
{
	/// <summary>
	/// Plain result record with no checks, so every field can be set to anything; ValidationResult
	/// is kept empty only by whoever fills it, nothing here enforces that.
	/// </summary>
	public class JobValidationResult
	{
		#region Public Properties

		/// <summary>
		/// Identifier of the job
		/// </summary>
		public string Identifier { get; set; } = string.Empty;

		/// <summary>
		/// Name of the file
		/// </summary>
		public string FileName { get; set; } = string.Empty;

		/// <summary>
		/// Index of the page in the case of PDF files
		/// </summary>
		public ushort PageIndex { get; set; }

		/// <summary>
		/// Reasons the file failed to validate, empty if <see cref="JobValidation" /> == <see cref="JobValidation.Ok" />
		/// </summary>
		public string ValidationResult { get; set; } = string.Empty;

		/// <summary>
		/// Ok, Failed, FailedComplete
		/// </summary>
		public JobValidation JobValidation { get; set; }

		#endregion
	}
}
