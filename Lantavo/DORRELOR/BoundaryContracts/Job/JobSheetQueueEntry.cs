using System;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Job
{
	/// <summary>
	/// Entry within the JobSheet queue.
	/// </summary>
	public class JobSheetQueueEntry
	{
		#region Properties

		/// <summary>
		/// Identifier to map a file if its printed from inside the controller,
		/// this property will be empty for the classic print flow.
		/// </summary>
		public string Identifier { get; set; } = string.Empty;

		/// <summary>
		/// Type of the sheet.
		/// </summary>
		public JobSheetType SheetType { get; set; }

		/// <summary>
		/// Id of the new media in the case of roll changes.
		/// </summary>
		public long? MediaId { get; set; }

		/// <summary>
		/// Number of pages to be printed.
		/// </summary>
		public ushort TotalPages { get; set; }

		/// <summary>
		/// Number of printed pages (can be updated in case of printing errors).
		/// </summary>
		public ushort PrintedPages { get; set; }

		/// <summary>
		/// Status of the current entry
		/// </summary>
		public ProcessingStatuses Status { get; set; }

		/// <summary>
		/// Progress of the processing as reported by the GraphicsEngine in percent.
		/// </summary>
		public ushort? Progress { get; set; }

		/// <summary>
		/// Date and time of NOW X ms
		/// </summary>
		public DateTime? FinishedAt { get; set; }

		/// <summary>
		/// Contains the information about reached break points.
		/// </summary>
		public WaitingReasons WaitingReasons { get; set; }

		/// <summary>
		/// Id of the currently used media size (may be null when no media is used)
		/// </summary>
		public int? UsedMediaSizeId { get; set; }

		/// <summary>
		/// Id of the smallest suiting media size ignoring all restrictions.
		/// With this id, the dorrelor should be able to print the file on the printer.
		/// Null when the file is not printable.
		/// </summary>
		public int? MinimumMediaSizeId { get; set; }

		#endregion
	}
}
