using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The progress reply.
	/// </summary>
	[DataContract]
	public class ProgressReply : IpcCommandBase
	{
		/// <summary>
		/// Sets the progress in percent.
		/// </summary>
		[DataMember]
		public double Progress { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="ProgressReply"/>.
		/// This message can result from all kind of print commands except tile and thumbnail processing.
		/// Reports progress in terms of control signaling the end of document pages.
		/// </summary>
		/// <param name="progress">The progress in percent.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public ProgressReply(double progress, Guid identifier)
			: base(identifier)
		{
			// Progress is stored unchecked, so values outside 0 to 100 are not clamped here.
			Progress = progress;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Formatted with the invariant culture, so the decimal separator is always a dot.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", Progress={0}", Progress);
		}
	}
}
