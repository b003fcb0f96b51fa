using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The ipc command base.
	/// </summary>
	[DataContract]
	[KnownType(typeof(DetectSizeCommand))]
	[KnownType(typeof(IpcCommandArea))]
	[KnownType(typeof(InterruptGffCommand))]
	[KnownType(typeof(CallMultipagePsCommand))]
	[KnownType(typeof(CallPrintCommand))]
	[KnownType(typeof(InitCommand))]
	[KnownType(typeof(HistogramCommand))]
	[KnownType(typeof(PreviewCommand))]
	[KnownType(typeof(TilePreviewCommand))]
	[KnownType(typeof(DitherCommand))]
	[KnownType(typeof(ScanProcessingCommand))]
	[KnownType(typeof(FinishedReply))]
	[KnownType(typeof(DetectSizeReply))]
	[KnownType(typeof(PageDetailReply))]
	[KnownType(typeof(ErrorReply))]
	[KnownType(typeof(ProgressReply))]
	[KnownType(typeof(MultipagePsReply))]
	[KnownType(typeof(GraphicsDataReply))]
	[KnownType(typeof(GraphicsDataInitReply))]
	[KnownType(typeof(CostTrackingDataReply))]
	[KnownType(typeof(HistogramFinishedReply))]
	[KnownType(typeof(PrintFinishedReply))]
	[KnownType(typeof(GffCallFailedException))]
	public abstract class IpcCommandBase
	{
		/// <summary>
		/// Machine readable id of the executed command.
		/// </summary>
		[DataMember]
		public Guid Identifier { get; private set; }

		/// <summary>
		/// Defines an instance of class <see cref="IpcCommandBase"/>
		/// </summary>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		protected IpcCommandBase(Guid identifier)
		{
			// The identifier pairs a call with its replies, so a reply must reuse the Guid of the
			// command it answers.
			Identifier = identifier;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Base text always begins with "Identifier=" so derived overrides can append ",
			// Name=value" pairs.
			return string.Format(
				CultureInfo.InvariantCulture, "Identifier={0}", Identifier);
		}
	}
}
