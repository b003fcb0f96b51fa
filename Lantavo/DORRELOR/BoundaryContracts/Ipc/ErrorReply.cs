using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The class that represents the error reply message.
	/// </summary>
	[DataContract]
	public class ErrorReply : IpcCommandBase
	{
		/// <summary>
		/// Set the error message.
		/// </summary>
		[DataMember]
		public string Error { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="ErrorReply"/>.
		/// </summary>
		/// <param name="error">
		/// The error message.
		/// </param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public ErrorReply(string error, Guid identifier)
			: base(identifier)
		{
			// Whitespace-only text is rejected too, so every error reply carries a readable
			// message.
			if (string.IsNullOrWhiteSpace(error))
			{
				throw new ArgumentException(
					"Error must not be null, empty or only consists of white spaces.", nameof(error));
			}

			Error = error;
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
				CultureInfo.InvariantCulture, ", Error={0}",
				Error);
		}
	}
}
