using System.Collections.Generic;
using DORRELOR.BoundaryContracts.Job;

namespace DORRELOR.BoundaryContracts.Job
{
	/// <summary>
	/// OffSetOrIndex means nothing on its own: IsOffSet decides whether it is read as an offset
	/// page number or a job item index, so always set both together.
	/// </summary>
	public class PendingJobsToBeMoved
	{
		#region Public Properties

		/// <summary>
		/// Either offset page number or index of JobItem
		/// </summary>
		public int OffSetOrIndex { get; set; }

		/// <summary>
		///  true if the first property is an offset page number otherwise false which implies it the first property is the
		/// index of the jobItem
		/// </summary>
		public bool IsOffSet { get; set; }

		/// <summary>
		/// The list of jobIdentifiers of <see cref="ProcessingStatuses.Pending" /> jobs to be moved from
		/// /Inactive to the /Active folder.
		/// </summary>
		public List<string> JobItemIdentifiers { get; } = new List<string>();

		#endregion
	}
}
