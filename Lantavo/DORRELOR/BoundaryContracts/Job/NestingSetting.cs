namespace DORRELOR.BoundaryContracts.Job
{
	/// <summary>
	/// Nesting options carried as-is; no range checks, so a zero or negative MaximumCount,
	/// MaximumHeight or NestingDistance reaches consumers unchanged.
	/// </summary>
	public class NestingSetting
	{
		#region Public Properties

		/// <summary>
		/// Returns whether nested or normal with PerSingle
		/// </summary>
		public NestingMode NestingMode { get; set; }

		/// <summary>
		/// returns whether paper cut
		/// </summary>
		public bool SavePaperCut { get; set; }

		/// <summary>
		/// return the nesting distance between jobitem arts when <see cref="NestingMode" />==<see cref="NestingMode.PerSheet" />
		/// </summary>
		public double NestingDistance { get; set; }

		#endregion


		/// <summary>
		/// returns the maximum mumber of jobitem arts in a nest
		/// </summary>
		public int MaximumCount { get; set; }

		/// <summary>
		/// Returns the maximum length of the nest
		/// </summary>
		public double MaximumHeight { get; set; }
	}
}
