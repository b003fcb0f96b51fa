using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Reply to a detect size command.
	/// </summary>
	[DataContract]
	public class DetectSizeReply : IpcCommandBase
	{
		/// <summary>
		/// Sets whether the call is finished.
		/// </summary>
		[DataMember]
		public bool Complete { get; private set; }

		/// <summary>
		/// Set the <see cref="GraphicEngines.FileDetail"/>
		/// </summary>
		[DataMember]
		public FileDetail FileDetail { get; private set; }

		/// <summary>
		/// Sets the log file path.
		/// </summary>
		[DataMember]
		public string LogFile { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="DetectSizeReply"/>.
		/// Used when <see cref="DetectSizeCommand"/> was called and completed successfully.
		/// </summary>
		/// <param name="complete">If the call is finished.</param>
		/// <param name="fileDetail">The detected <see cref="FileDetail"/>.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="logFile">The log file.</param>
		public DetectSizeReply(FileDetail fileDetail, bool complete, Guid identifier, string logFile)
			: base(identifier)
		{
			// File detail is required even though Complete may be false; a reply always carries a
			// detail object.
			FileDetail = fileDetail ?? throw new ArgumentNullException(nameof(fileDetail));
			Complete = complete;
			LogFile = logFile;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Composite formatting with the invariant culture keeps the Complete flag and any
			// numbers in the nested detail's text locale independent.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", FileDetail={0}, Complete={1}, LogFile={2}",
				FileDetail, Complete, LogFile);
		}
	}
}
