using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Class that represents the print command IPC message (call command).
	/// </summary>
	[DataContract]
	public class CallPrintCommand : IpcCommandBase
	{
		/// <summary>
		/// Sets the <see cref="PrintTask"/>
		/// </summary>
		[DataMember]
		public PrintTask PrintTask { get; private set; }

		/// <summary>
		/// Returns true if the print shall be rendered with additional debug information.
		/// </summary>
		[DataMember]
		public bool AddDebugBorderline { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="CallPrintCommand"/>
		/// </summary>
		/// <param name="printTask">The <see cref="PrintTask"/>.</param>
		/// <param name="addDebugBorderline">Add a borderline with debug information.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public CallPrintCommand(PrintTask printTask, bool addDebugBorderline, Guid identifier) : base(identifier)
		{
			// The print task is mandatory, while the debug borderline flag is a plain value copied
			// as given.
			PrintTask = printTask ?? throw new ArgumentNullException(nameof(printTask));
			AddDebugBorderline = addDebugBorderline;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Appends to the base text so the command identifier always comes first; the invariant
			// culture keeps log output independent of the machine locale.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", PrintTask={0}", PrintTask);
		}
	}
}
