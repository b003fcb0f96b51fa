using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Generic class of the finished command replies.
	/// </summary>
	[DataContract]
	public class FinishedReply : IpcCommandBase
	{
		/// <summary>
		/// Sets whether the call finished successfully.
		/// </summary>
		[DataMember]
		public bool Success { get; private set; }

		/// <summary>
		/// Sets the log file path.
		/// </summary>
		[DataMember]
		public string LogFile { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="FinishedReply"/>.
		/// </summary>
		/// <param name="success">Indicator whether the call finished successfully.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="logFile">The log file.</param>
		public FinishedReply(bool success, string logFile, Guid identifier) : base(identifier)
		{
			// Success and log file are stored unchecked; the log file path may be null.
			Success = success;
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
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", Success={0}, LogFile={1}", Success, LogFile);
		}
	}
}
