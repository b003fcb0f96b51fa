using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Adds the printer's return information to the generic finished reply for print commands.
	/// </summary>
	[DataContract]
	public class PrintFinishedReply : FinishedReply
	{
		[DataMember]
		public PrinterReturnInfo PrinterReturnInfo { get; private set; }

		public PrintFinishedReply(PrinterReturnInfo returnInfo, bool success, string logFile, System.Guid identifier) :
			base(
				success, logFile, identifier)
		{
			// Return info is optional and stored as given; it may be null.
			PrinterReturnInfo = returnInfo;
		}
	}

	[DataContract]
	public class PrinterReturnInfo
	{
		/// <summary>
		/// The reported used width of the rolls defined in this jobSheet.
		/// As printer can print beyond the paper borders this width can be larger than the original jobsheet width.
		/// There can be jobsheet differences between the originally defined jobsheet and our reported jobsheet
		/// </summary>
		[DataMember]
		public double ReportedUsedRollWidth { get; set; }

		/// <summary>
		/// Defaults to empty rather than null when the printer reports no job id.
		/// </summary>
		[DataMember]
		public string PrinterJobId { get; set; } = string.Empty;
	}
}
