using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Class that represents the detect size IPC message (call command).
	/// </summary>
	[DataContract]
	public class DetectSizeCommand : IpcCommandBase
	{
		#region Public Properties

		/// <summary>
		/// Sets the input file.
		/// </summary>
		[DataMember]
		public string InputFile { get; private set; }

		/// <summary>
		/// Sets the password.
		/// </summary>
		/// <remarks>
		/// The dorrelor doesn't handle this property right now.
		/// </remarks>
		[DataMember]
		public string Password { get; private set; }


		/// <summary>
		/// Sets the indicator whether to do an extended detection.
		/// </summary>
		[DataMember]
		public bool DoExtendedDetection { get; private set; }

		/// <summary>
		/// Sets the indicator whether to do a "colored" detection.
		/// </summary>
		[DataMember]
		public bool DoDetectColor { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Defines a new instance of class <see cref="DetectSizeCommand"/>.
		/// </summary>
		/// <param name="fileName">file name.</param>
		/// <param name="extended">Do extended detection.</param>
		/// <param name="detectColor">Indicates whether to do a "colored" detection.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public DetectSizeCommand(string fileName, bool extended, bool detectColor, Guid identifier)
			: base(identifier)
		{
			// No argument is validated here, so a null file name is carried to the engine as is.
			InputFile = fileName;
			// Password is never assigned by this constructor, so it always stays null on instances
			// built through it.
			DoExtendedDetection = extended;
			DoDetectColor = detectColor;
		}

		#endregion

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Password is left out of this text, so it never appears when the command is logged.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", InputFile={0}, DoExtendedDetection={1}, DoDetectColor={2}",
				InputFile, DoExtendedDetection, DoDetectColor);
		}
	}
}
